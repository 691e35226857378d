#pragma warning disable 1591

namespace DashBoard.localhost {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.4016")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="LiveProjectServiceSoap", Namespace="http://projectservice.example/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServerTransactionDetail[]))]
    public partial class LiveProjectService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void GetSettingsByResourceAndType2Async(uint resourceId, int type, object userState) {
            if ((this.GetSettingsByResourceAndType2OperationCompleted == null)) {
                this.GetSettingsByResourceAndType2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResourceAndType2OperationCompleted);
            }
            this.InvokeAsync("GetSettingsByResourceAndType2", new object[] {
                        resourceId,
                        type}, this.GetSettingsByResourceAndType2OperationCompleted, userState);
        }
        
        private void OnGetSettingsByResourceAndType2OperationCompleted(object arg) {
            if ((this.GetSettingsByResourceAndType2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSettingsByResourceAndType2Completed(this, new GetSettingsByResourceAndType2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/AddSetting", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddSetting(ServerSettings settings) {
            object[] results = this.Invoke("AddSetting", new object[] {
                        settings});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void AddSettingAsync(ServerSettings settings) {
            this.AddSettingAsync(settings, null);
        }
        
        /// <remarks/>
        public void AddSettingAsync(ServerSettings settings, object userState) {
            if ((this.AddSettingOperationCompleted == null)) {
                this.AddSettingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddSettingOperationCompleted);
            }
            this.InvokeAsync("AddSetting", new object[] {
                        settings}, this.AddSettingOperationCompleted, userState);
        }
        
        private void OnAddSettingOperationCompleted(object arg) {
            if ((this.AddSettingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddSettingCompleted(this, new AddSettingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/RemoveSettings", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveSettings(ServerSettings settings) {
            object[] results = this.Invoke("RemoveSettings", new object[] {
                        settings});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveSettingsAsync(ServerSettings settings) {
            this.RemoveSettingsAsync(settings, null);
        }
        
        /// <remarks/>
        public void RemoveSettingsAsync(ServerSettings settings, object userState) {
            if ((this.RemoveSettingsOperationCompleted == null)) {
                this.RemoveSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveSettingsOperationCompleted);
            }
            this.InvokeAsync("RemoveSettings", new object[] {
                        settings}, this.RemoveSettingsOperationCompleted, userState);
        }
        
        private void OnRemoveSettingsOperationCompleted(object arg) {
            if ((this.RemoveSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveSettingsCompleted(this, new RemoveSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/UpdateSettings", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateSettings(ServerSettings settings) {
            object[] results = this.Invoke("UpdateSettings", new object[] {
                        settings});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSettingsAsync(ServerSettings settings) {
            this.UpdateSettingsAsync(settings, null);
        }
        
        /// <remarks/>
        public void UpdateSettingsAsync(ServerSettings settings, object userState) {
            if ((this.UpdateSettingsOperationCompleted == null)) {
                this.UpdateSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSettingsOperationCompleted);
            }
            this.InvokeAsync("UpdateSettings", new object[] {
                        settings}, this.UpdateSettingsOperationCompleted, userState);
        }
        
        private void OnUpdateSettingsOperationCompleted(object arg) {
            if ((this.UpdateSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSettingsCompleted(this, new UpdateSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/UpdateSettings2", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UpdateSettings2(SST settings) {
            object[] results = this.Invoke("UpdateSettings2", new object[] {
                        settings});
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void UpdateSettings2Async(SST settings) {
            this.UpdateSettings2Async(settings, null);
        }
        
        /// <remarks/>
        public void UpdateSettings2Async(SST settings, object userState) {
            if ((this.UpdateSettings2OperationCompleted == null)) {
                this.UpdateSettings2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSettings2OperationCompleted);
            }
            this.InvokeAsync("UpdateSettings2", new object[] {
                        settings}, this.UpdateSettings2OperationCompleted, userState);
        }
        
        private void OnUpdateSettings2OperationCompleted(object arg) {
            if ((this.UpdateSettings2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSettings2Completed(this, new UpdateSettings2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/Login", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus Login(string guid, bool force) {
            object[] results = this.Invoke("Login", new object[] {
                        guid,
                        force});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync(string guid, bool force) {
            this.LoginAsync(guid, force, null);
        }
        
        /// <remarks/>
        public void LoginAsync(string guid, bool force, object userState) {
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            this.InvokeAsync("Login", new object[] {
                        guid,
                        force}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/Logout", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus Logout(string guid) {
            object[] results = this.Invoke("Logout", new object[] {
                        guid});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void LogoutAsync(string guid) {
            this.LogoutAsync(guid, null);
        }
        
        /// <remarks/>
        public void LogoutAsync(string guid, object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[] {
                        guid}, this.LogoutOperationCompleted, userState);
        }
        
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new LogoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/IsLoggedIn", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus IsLoggedIn(string guid, ref int timeout) {
            object[] results = this.Invoke("IsLoggedIn", new object[] {
                        guid,
                        timeout});
            timeout = ((int)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void IsLoggedInAsync(string guid, int timeout) {
            this.IsLoggedInAsync(guid, timeout, null);
        }
        
        /// <remarks/>
        public void IsLoggedInAsync(string guid, int timeout, object userState) {
            if ((this.IsLoggedInOperationCompleted == null)) {
                this.IsLoggedInOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsLoggedInOperationCompleted);
            }
            this.InvokeAsync("IsLoggedIn", new object[] {
                        guid,
                        timeout}, this.IsLoggedInOperationCompleted, userState);
        }
        
        private void OnIsLoggedInOperationCompleted(object arg) {
            if ((this.IsLoggedInCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsLoggedInCompleted(this, new IsLoggedInCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAll", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAll(bool IncludeCompleted, bool AllPending, System.DateTime since, out ReturnStatus accountR, out ServerAccount account, out ReturnStatus licenseR, out ServerLicense license, out ACCOUNT_TYPES type, out ReturnStatus licensesR, out ServerLicense[] licenses, out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus rootUsersR, out ServerUser[] rootUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources, out ReturnStatus transactionsR, out ServerTransaction[] transactions) {
            object[] results = this.Invoke("GetAll", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since});
            accountR = ((ReturnStatus)(results[1]));
            account = ((ServerAccount)(results[2]));
            licenseR = ((ReturnStatus)(results[3]));
            license = ((ServerLicense)(results[4]));
            type = ((ACCOUNT_TYPES)(results[5]));
            licensesR = ((ReturnStatus)(results[6]));
            licenses = ((ServerLicense[])(results[7]));
            usersR = ((ReturnStatus)(results[8]));
            users = ((ServerUser[])(results[9]));
            rootUsersR = ((ReturnStatus)(results[10]));
            rootUsers = ((ServerUser[])(results[11]));
            participantsR = ((ReturnStatus)(results[12]));
            participants = ((ServerParticipant[])(results[13]));
            resourcesR = ((ReturnStatus)(results[14]));
            resources = ((ServerResource[])(results[15]));
            transactionsR = ((ReturnStatus)(results[16]));
            transactions = ((ServerTransaction[])(results[17]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllAsync(bool IncludeCompleted, bool AllPending, System.DateTime since) {
            this.GetAllAsync(IncludeCompleted, AllPending, since, null);
        }
        
        /// <remarks/>
        public void GetAllAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, object userState) {
            if ((this.GetAllOperationCompleted == null)) {
                this.GetAllOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllOperationCompleted);
            }
            this.InvokeAsync("GetAll", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since}, this.GetAllOperationCompleted, userState);
        }
        
        private void OnGetAllOperationCompleted(object arg) {
            if ((this.GetAllCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllCompleted(this, new GetAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAllWithTimestamp", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllWithTimestamp(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out ReturnStatus accountR, out ServerAccount account, out ReturnStatus licenseR, out ServerLicense license, out ACCOUNT_TYPES type, out ReturnStatus licensesR, out ServerLicense[] licenses, out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus rootUsersR, out ServerUser[] rootUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources, out ReturnStatus transactionsR, out ServerTransaction[] transactions) {
            object[] results = this.Invoke("GetAllWithTimestamp", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            timestamp = ((System.DateTime)(results[1]));
            accountR = ((ReturnStatus)(results[2]));
            account = ((ServerAccount)(results[3]));
            licenseR = ((ReturnStatus)(results[4]));
            license = ((ServerLicense)(results[5]));
            type = ((ACCOUNT_TYPES)(results[6]));
            licensesR = ((ReturnStatus)(results[7]));
            licenses = ((ServerLicense[])(results[8]));
            usersR = ((ReturnStatus)(results[9]));
            users = ((ServerUser[])(results[10]));
            rootUsersR = ((ReturnStatus)(results[11]));
            rootUsers = ((ServerUser[])(results[12]));
            participantsR = ((ReturnStatus)(results[13]));
            participants = ((ServerParticipant[])(results[14]));
            resourcesR = ((ReturnStatus)(results[15]));
            resources = ((ServerResource[])(results[16]));
            transactionsR = ((ReturnStatus)(results[17]));
            transactions = ((ServerTransaction[])(results[18]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            this.GetAllWithTimestampAsync(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        /// <remarks/>
        public void GetAllWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp, object userState) {
            if ((this.GetAllWithTimestampOperationCompleted == null)) {
                this.GetAllWithTimestampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWithTimestampOperationCompleted);
            }
            this.InvokeAsync("GetAllWithTimestamp", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp}, this.GetAllWithTimestampOperationCompleted, userState);
        }
        
        private void OnGetAllWithTimestampOperationCompleted(object arg) {
            if ((this.GetAllWithTimestampCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWithTimestampCompleted(this, new GetAllWithTimestampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAllWithTimestamp2", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetAllWithTimestamp2(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out SRST accountR, out SAT account, out SRST licenseR, out SLT license, out int accountType, out SRST licensesR, out SLT[] licenses, out SRST usersR, out SUT[] users, out SRST rootUsersR, out SUT[] rootUsers, out SRST participantsR, out SPT[] participants, out SRST resourcesR, out SRT[] resources, out SRST transactionsR, out STT[] transactions) {
            object[] results = this.Invoke("GetAllWithTimestamp2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            timestamp = ((System.DateTime)(results[1]));
            accountR = ((SRST)(results[2]));
            account = ((SAT)(results[3]));
            licenseR = ((SRST)(results[4]));
            license = ((SLT)(results[5]));
            accountType = ((int)(results[6]));
            licensesR = ((SRST)(results[7]));
            licenses = ((SLT[])(results[8]));
            usersR = ((SRST)(results[9]));
            users = ((SUT[])(results[10]));
            rootUsersR = ((SRST)(results[11]));
            rootUsers = ((SUT[])(results[12]));
            participantsR = ((SRST)(results[13]));
            participants = ((SPT[])(results[14]));
            resourcesR = ((SRST)(results[15]));
            resources = ((SRT[])(results[16]));
            transactionsR = ((SRST)(results[17]));
            transactions = ((STT[])(results[18]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllWithTimestamp2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            this.GetAllWithTimestamp2Async(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        /// <remarks/>
        public void GetAllWithTimestamp2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp, object userState) {
            if ((this.GetAllWithTimestamp2OperationCompleted == null)) {
                this.GetAllWithTimestamp2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWithTimestamp2OperationCompleted);
            }
            this.InvokeAsync("GetAllWithTimestamp2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp}, this.GetAllWithTimestamp2OperationCompleted, userState);
        }
        
        private void OnGetAllWithTimestamp2OperationCompleted(object arg) {
            if ((this.GetAllWithTimestamp2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllWithTimestamp2Completed(this, new GetAllWithTimestamp2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAllExplorer", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllExplorer(out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources) {
            object[] results = this.Invoke("GetAllExplorer", new object[0]);
            usersR = ((ReturnStatus)(results[1]));
            users = ((ServerUser[])(results[2]));
            participantsR = ((ReturnStatus)(results[3]));
            participants = ((ServerParticipant[])(results[4]));
            resourcesR = ((ReturnStatus)(results[5]));
            resources = ((ServerResource[])(results[6]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllExplorerAsync() {
            this.GetAllExplorerAsync(null);
        }
        
        /// <remarks/>
        public void GetAllExplorerAsync(object userState) {
            if ((this.GetAllExplorerOperationCompleted == null)) {
                this.GetAllExplorerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExplorerOperationCompleted);
            }
            this.InvokeAsync("GetAllExplorer", new object[0], this.GetAllExplorerOperationCompleted, userState);
        }
        
        private void OnGetAllExplorerOperationCompleted(object arg) {
            if ((this.GetAllExplorerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllExplorerCompleted(this, new GetAllExplorerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAllExplorerSince", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllExplorerSince(ref System.DateTime since, out ReturnStatus usersR, out ServerUser[] users, out uint[] deletedUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out uint[] deletedParticipants, out ReturnStatus resourcesR, out ServerResource[] resources, out uint[] deletedResources) {
            object[] results = this.Invoke("GetAllExplorerSince", new object[] {
                        since});
            since = ((System.DateTime)(results[1]));
            usersR = ((ReturnStatus)(results[2]));
            users = ((ServerUser[])(results[3]));
            deletedUsers = ((uint[])(results[4]));
            participantsR = ((ReturnStatus)(results[5]));
            participants = ((ServerParticipant[])(results[6]));
            deletedParticipants = ((uint[])(results[7]));
            resourcesR = ((ReturnStatus)(results[8]));
            resources = ((ServerResource[])(results[9]));
            deletedResources = ((uint[])(results[10]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllExplorerSinceAsync(System.DateTime since) {
            this.GetAllExplorerSinceAsync(since, null);
        }
        
        /// <remarks/>
        public void GetAllExplorerSinceAsync(System.DateTime since, object userState) {
            if ((this.GetAllExplorerSinceOperationCompleted == null)) {
                this.GetAllExplorerSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExplorerSinceOperationCompleted);
            }
            this.InvokeAsync("GetAllExplorerSince", new object[] {
                        since}, this.GetAllExplorerSinceOperationCompleted, userState);
        }
        
        private void OnGetAllExplorerSinceOperationCompleted(object arg) {
            if ((this.GetAllExplorerSinceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllExplorerSinceCompleted(this, new GetAllExplorerSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAllExplorerSince2", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetAllExplorerSince2(ref System.DateTime since, out SRST usersR, out SUT[] users, out uint[] deletedUsers, out SRST participantsR, out SPT[] participants, out uint[] deletedParticipants, out SRST resourcesR, out SRT[] resources, out uint[] deletedResources) {
            object[] results = this.Invoke("GetAllExplorerSince2", new object[] {
                        since});
            since = ((System.DateTime)(results[1]));
            usersR = ((SRST)(results[2]));
            users = ((SUT[])(results[3]));
            deletedUsers = ((uint[])(results[4]));
            participantsR = ((SRST)(results[5]));
            participants = ((SPT[])(results[6]));
            deletedParticipants = ((uint[])(results[7]));
            resourcesR = ((SRST)(results[8]));
            resources = ((SRT[])(results[9]));
            deletedResources = ((uint[])(results[10]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllExplorerSince2Async(System.DateTime since) {
            this.GetAllExplorerSince2Async(since, null);
        }
        
        /// <remarks/>
        public void GetAllExplorerSince2Async(System.DateTime since, object userState) {
            if ((this.GetAllExplorerSince2OperationCompleted == null)) {
                this.GetAllExplorerSince2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExplorerSince2OperationCompleted);
            }
            this.InvokeAsync("GetAllExplorerSince2", new object[] {
                        since}, this.GetAllExplorerSince2OperationCompleted, userState);
        }
        
        private void OnGetAllExplorerSince2OperationCompleted(object arg) {
            if ((this.GetAllExplorerSince2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllExplorerSince2Completed(this, new GetAllExplorerSince2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAccount", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAccount(out ServerAccount account) {
            object[] results = this.Invoke("GetAccount", new object[0]);
            account = ((ServerAccount)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAccountAsync() {
            this.GetAccountAsync(null);
        }
        
        /// <remarks/>
        public void GetAccountAsync(object userState) {
            if ((this.GetAccountOperationCompleted == null)) {
                this.GetAccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccountOperationCompleted);
            }
            this.InvokeAsync("GetAccount", new object[0], this.GetAccountOperationCompleted, userState);
        }
        
        private void OnGetAccountOperationCompleted(object arg) {
            if ((this.GetAccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccountCompleted(this, new GetAccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetAccount2", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetAccount2(out SAT account) {
            object[] results = this.Invoke("GetAccount2", new object[0]);
            account = ((SAT)(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetAccount2Async() {
            this.GetAccount2Async(null);
        }
        
        /// <remarks/>
        public void GetAccount2Async(object userState) {
            if ((this.GetAccount2OperationCompleted == null)) {
                this.GetAccount2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAccount2OperationCompleted);
            }
            this.InvokeAsync("GetAccount2", new object[0], this.GetAccount2OperationCompleted, userState);
        }
        
        private void OnGetAccount2OperationCompleted(object arg) {
            if ((this.GetAccount2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAccount2Completed(this, new GetAccount2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetRootUsers", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetRootUsers(out ServerUser[] rootUsers) {
            object[] results = this.Invoke("GetRootUsers", new object[0]);
            rootUsers = ((ServerUser[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetRootUsersAsync() {
            this.GetRootUsersAsync(null);
        }
        
        /// <remarks/>
        public void GetRootUsersAsync(object userState) {
            if ((this.GetRootUsersOperationCompleted == null)) {
                this.GetRootUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRootUsersOperationCompleted);
            }
            this.InvokeAsync("GetRootUsers", new object[0], this.GetRootUsersOperationCompleted, userState);
        }
        
        private void OnGetRootUsersOperationCompleted(object arg) {
            if ((this.GetRootUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRootUsersCompleted(this, new GetRootUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://projectservice.example/GetRootUsers2", RequestNamespace="http://projectservice.example/", ResponseNamespace="http://projectservice.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetRootUsers2(out SUT[] rootUsers) {
            object[] results = this.Invoke("GetRootUsers2", new object[0]);
            rootUsers = ((SUT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetRootUsers2Async() {
            this.GetRootUsers2Async(null);
        }
        
        /// <remarks/>
        public void GetRootUsers2Async(object userState) {
            if ((this.GetRootUsers2OperationCompleted == null)) {
                this.GetRootUsers2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRootUsers2OperationCompleted);
            }
            this.InvokeAsync("GetRootUsers2", new object[0], this.GetRootUsers2OperationCompleted, userState);
        }
        
        private void OnGetRootUsers2OperationCompleted(object arg) {
            if ((this.GetRootUsers2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRootUsers2Completed(this, new GetRootUsers2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
