/*
 * Exposes a remote server's SOAP operations as methods on this partial client class, built on
 * Microsoft.Web.Services3.WebServicesClientProtocol. The operations read, add, remove and update
 * settings records, log a string key in and out and check it, and fetch bulk snapshots or
 * incremental changes of accounts, licenses, users, participants, resources and transactions.
 * Every operation has three forms: a blocking method, an Async pair and a private completion
 * handler. The blocking method calls Invoke and unpacks the returned object array into its return
 * value and its out or ref arguments. The long Async overload caches a SendOrPostCallback in a
 * per-operation field and passes it to InvokeAsync; when the call ends, the handler wraps the
 * InvokeCompletedEventArgs in operation-specific event args and raises the matching Completed
 * event. Those cached delegate fields are the only state these methods touch, and async results
 * reach callers solely through the Completed events.
 */
namespace DashBoard.net.liveprojectserver {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <summary>
        /// Sends a request with no parameters. Invoke returns the response parts as an object
        /// array: index 0 holds the method's return value, and the following indices hold the out
        /// and ref values in declaration order. Here index 0 is the status and index 1 is the
        /// settings array. A SOAP fault raised by the server comes out of Invoke as an exception,
        /// and in that case settings is never assigned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllSettings", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllSettings(out ServerSettings[] settings) {
            object[] results = this.Invoke("GetAllSettings", new object[0]);
            // A null element casts to a null array without error, so callers should check settings
            // for null before using it.
            settings = ((ServerSettings[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts the call with a null user state. Use the two-argument overload with a distinct
        /// object when the call may need to be cancelled through CancelAsync or matched to its
        /// result.
        /// </summary>
        public void GetAllSettingsAsync() {
            this.GetAllSettingsAsync(null);
        }
        
        /// <summary>
        /// The userState object is not sent to the server; it travels with the pending call and
        /// comes back in the completion event args.
        /// </summary>
        public void GetAllSettingsAsync(object userState) {
            // The callback delegate is built on first use and cached in the field, so later calls
            // reuse one delegate instead of allocating a new one each time.
            if ((this.GetAllSettingsOperationCompleted == null)) {
                this.GetAllSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSettingsOperationCompleted);
            }
            // InvokeAsync returns at once. When the response arrives, the framework posts the
            // cached callback through the synchronization context captured when the call started,
            // so a call made on a UI thread raises its Completed event on that thread.
            this.InvokeAsync("GetAllSettings", new object[0], this.GetAllSettingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call ends, whether it succeeded, failed or was cancelled; arg
        /// is the InvokeCompletedEventArgs the framework supplies.
        /// </summary>
        private void OnGetAllSettingsOperationCompleted(object arg) {
            // With no subscriber at that moment, the result and any error are dropped without
            // notice.
            if ((this.GetAllSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and the caller's user state travel with the raw Results array
                // into the event args. A subscriber must check Error and Cancelled before reading
                // results, because a failed or cancelled call carries no usable results.
                this.GetAllSettingsCompleted(this, new GetAllSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends resourceId as the only request element. As in GetAllSettings, index 0 of the
        /// response is the status and index 1 is the settings array for that resource.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetSettingsByResource", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetSettingsByResource(uint resourceId, out ServerSettings[] settings) {
            object[] results = this.Invoke("GetSettingsByResource", new object[] {
                        resourceId});
            // Same cast rule as GetAllSettings: a null element becomes a null settings array.
            settings = ((ServerSettings[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Forwards to the three-argument overload with a null user state, so this call cannot be
        /// told apart from other null-state calls when cancelling.
        /// </summary>
        public void GetSettingsByResourceAsync(uint resourceId) {
            this.GetSettingsByResourceAsync(resourceId, null);
        }
        
        public void GetSettingsByResourceAsync(uint resourceId, object userState) {
            if ((this.GetSettingsByResourceOperationCompleted == null)) {
                this.GetSettingsByResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResourceOperationCompleted);
            }
            // The parameter array must list values in the same order as the method's SOAP
            // parameters; here resourceId is the only one.
            this.InvokeAsync("GetSettingsByResource", new object[] {
                        resourceId}, this.GetSettingsByResourceOperationCompleted, userState);
        }
        
        private void OnGetSettingsByResourceOperationCompleted(object arg) {
            if ((this.GetSettingsByResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results keep the status at index 0 and the settings array at index 1,
                // the same layout the blocking method unpacks.
                this.GetSettingsByResourceCompleted(this, new GetSettingsByResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Has the same request shape as GetSettingsByResource but uses a separate SOAP action. Its
        /// response unpacks into SRST and an SST array instead of ReturnStatus and ServerSettings,
        /// so results from the two methods are not interchangeable.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetSettingsByResource2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetSettingsByResource2(uint resourceId, out SST[] settings) {
            object[] results = this.Invoke("GetSettingsByResource2", new object[] {
                        resourceId});
            // If the element is null, the cast yields a null SST array rather than throwing.
            settings = ((SST[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void GetSettingsByResource2Async(uint resourceId) {
            this.GetSettingsByResource2Async(resourceId, null);
        }
        
        /// <summary>
        /// The cached GetSettingsByResource2OperationCompleted delegate is separate from the one
        /// used by GetSettingsByResource, so each operation's completions go to its own event.
        /// </summary>
        public void GetSettingsByResource2Async(uint resourceId, object userState) {
            if ((this.GetSettingsByResource2OperationCompleted == null)) {
                this.GetSettingsByResource2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResource2OperationCompleted);
            }
            this.InvokeAsync("GetSettingsByResource2", new object[] {
                        resourceId}, this.GetSettingsByResource2OperationCompleted, userState);
        }
        
        private void OnGetSettingsByResource2OperationCompleted(object arg) {
            if ((this.GetSettingsByResource2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSettingsByResource2Completed(this, new GetSettingsByResource2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the resource id and a SETTINGS_TYPES value, in that order. It unpacks a single
        /// ServerSettings, not an array, from index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetSettingsByResourceAndType", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetSettingsByResourceAndType(uint resourceId, SETTINGS_TYPES type, out ServerSettings settings) {
            object[] results = this.Invoke("GetSettingsByResourceAndType", new object[] {
                        resourceId,
                        type});
            settings = ((ServerSettings)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// The enum value is boxed into the parameter array just as in the blocking form.
        /// </summary>
        public void GetSettingsByResourceAndTypeAsync(uint resourceId, SETTINGS_TYPES type) {
            this.GetSettingsByResourceAndTypeAsync(resourceId, type, null);
        }
        
        public void GetSettingsByResourceAndTypeAsync(uint resourceId, SETTINGS_TYPES type, object userState) {
            if ((this.GetSettingsByResourceAndTypeOperationCompleted == null)) {
                this.GetSettingsByResourceAndTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResourceAndTypeOperationCompleted);
            }
            // resourceId must stay first and type second, because the parameter array is matched
            // to the SOAP parameters by position.
            this.InvokeAsync("GetSettingsByResourceAndType", new object[] {
                        resourceId,
                        type}, this.GetSettingsByResourceAndTypeOperationCompleted, userState);
        }
        
        private void OnGetSettingsByResourceAndTypeOperationCompleted(object arg) {
            if ((this.GetSettingsByResourceAndTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive results laid out as status at index 0 and a single
                // settings object at index 1.
                this.GetSettingsByResourceAndTypeCompleted(this, new GetSettingsByResourceAndTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the type as a plain int instead of SETTINGS_TYPES. Any int is sent as given, with
        /// no check here that it names a known type.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetSettingsByResourceAndType2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetSettingsByResourceAndType2(uint resourceId, int type, out SST settings) {
            object[] results = this.Invoke("GetSettingsByResourceAndType2", new object[] {
                        resourceId,
                        type});
            // Casts index 1 to a single SST; the result's status comes from index 0 as an SRST.
            settings = ((SST)(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void GetSettingsByResourceAndType2Async(uint resourceId, int type) {
            this.GetSettingsByResourceAndType2Async(resourceId, type, null);
        }
        
        /// <summary>
        /// The type argument goes out as a boxed int in the second slot, after resourceId.
        /// </summary>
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
        
        /// <summary>
        /// Sends one ServerSettings object and reads back only the status at index 0. The settings
        /// argument is not passed by ref, so no server-side change to the object reaches the
        /// caller's instance.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddSetting", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddSetting(ServerSettings settings) {
            // The whole settings object is serialized into the request as it stands at the moment
            // of the call.
            object[] results = this.Invoke("AddSetting", new object[] {
                        settings});
            return ((ReturnStatus)(results[0]));
        }
        
        public void AddSettingAsync(ServerSettings settings) {
            this.AddSettingAsync(settings, null);
        }
        
        /// <summary>
        /// Later changes to settings after this call starts may or may not be in the request, since
        /// serialization happens during the asynchronous send; avoid changing the object until
        /// AddSettingCompleted fires.
        /// </summary>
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
                // AddSettingCompletedEventArgs receives the raw results, whose only entry is the
                // status at index 0.
                this.AddSettingCompleted(this, new AddSettingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Identifies what to remove by sending a whole ServerSettings object rather than an id;
        /// every field of settings goes into the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveSettings", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveSettings(ServerSettings settings) {
            object[] results = this.Invoke("RemoveSettings", new object[] {
                        settings});
            // The status at index 0 is the only result, so success or failure of the removal has
            // to be read from it.
            return ((ReturnStatus)(results[0]));
        }
        
        public void RemoveSettingsAsync(ServerSettings settings) {
            this.RemoveSettingsAsync(settings, null);
        }
        
        /// <summary>
        /// Follows the same cache-then-InvokeAsync steps as AddSettingAsync, with its own delegate
        /// field and event.
        /// </summary>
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
        
        /// <summary>
        /// Has the same request and response shape as AddSetting and RemoveSettings; only the SOAP
        /// action differs. Passing an object to the wrong one of the three is therefore not caught
        /// on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateSettings", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateSettings(ServerSettings settings) {
            object[] results = this.Invoke("UpdateSettings", new object[] {
                        settings});
            return ((ReturnStatus)(results[0]));
        }
        
        public void UpdateSettingsAsync(ServerSettings settings) {
            this.UpdateSettingsAsync(settings, null);
        }
        
        /// <summary>
        /// As with the other update calls, the outcome reaches the caller only through
        /// UpdateSettingsCompleted.
        /// </summary>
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
        
        /// <summary>
        /// Counterpart of UpdateSettings that sends an SST and returns an SRST. The response has no
        /// other parts, so only index 0 is read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateSettings2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UpdateSettings2(SST settings) {
            object[] results = this.Invoke("UpdateSettings2", new object[] {
                        settings});
            return ((SRST)(results[0]));
        }
        
        public void UpdateSettings2Async(SST settings) {
            this.UpdateSettings2Async(settings, null);
        }
        
        /// <summary>
        /// Uses its own cached delegate and raises UpdateSettings2Completed, not
        /// UpdateSettingsCompleted.
        /// </summary>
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
        
        /// <summary>
        /// Sends the string key and the force flag, in that order, and returns only a status. No
        /// token comes back, so the caller keeps the guid it sent; Logout and IsLoggedIn take the
        /// same kind of string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/Login", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus Login(string guid, bool force) {
            object[] results = this.Invoke("Login", new object[] {
                        guid,
                        force});
            return ((ReturnStatus)(results[0]));
        }
        
        public void LoginAsync(string guid, bool force) {
            this.LoginAsync(guid, force, null);
        }
        
        /// <summary>
        /// guid and force are boxed into the parameter array in the same order as in the blocking
        /// call.
        /// </summary>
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
                // The status at index 0 of the raw results is all a LoginCompleted subscriber gets
                // back.
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the guid; the status at index 0 is the whole result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/Logout", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus Logout(string guid) {
            object[] results = this.Invoke("Logout", new object[] {
                        guid});
            return ((ReturnStatus)(results[0]));
        }
        
        public void LogoutAsync(string guid) {
            this.LogoutAsync(guid, null);
        }
        
        /// <summary>
        /// The outcome arrives only through LogoutCompleted; with no subscriber it is dropped.
        /// </summary>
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
        
        /// <summary>
        /// timeout is a ref parameter. Its current value goes out as the second request element and
        /// is then overwritten with index 1 of the response. A caller passing 30 gets back whatever
        /// number the server returned, not necessarily 30.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/IsLoggedIn", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus IsLoggedIn(string guid, ref int timeout) {
            object[] results = this.Invoke("IsLoggedIn", new object[] {
                        guid,
                        timeout});
            // The caller's variable is replaced even when the status at index 0 reports failure,
            // because the status is not checked before this assignment.
            timeout = ((int)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// The async form takes timeout by value, so the server's returned timeout is never written
        /// back to a caller variable; it appears only in the results given to IsLoggedInCompleted.
        /// </summary>
        public void IsLoggedInAsync(string guid, int timeout) {
            this.IsLoggedInAsync(guid, timeout, null);
        }
        
        public void IsLoggedInAsync(string guid, int timeout, object userState) {
            if ((this.IsLoggedInOperationCompleted == null)) {
                this.IsLoggedInOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsLoggedInOperationCompleted);
            }
            // guid goes first and timeout second, matching the order of the blocking call's
            // request.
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
        
        /// <summary>
        /// Fetches a snapshot in one round trip. The response has 18 items: 0 is the overall
        /// status, 1 and 2 the account status and account, 3 and 4 the license status and license,
        /// and 5 the account type. Status and array pairs follow for licenses (6, 7), users (8, 9),
        /// root users (10, 11), participants (12, 13), resources (14, 15) and transactions (16,
        /// 17).
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAll", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAll(bool IncludeCompleted, bool AllPending, System.DateTime since, out ReturnStatus accountR, out ServerAccount account, out ReturnStatus licenseR, out ServerLicense license, out ACCOUNT_TYPES type, out ReturnStatus licensesR, out ServerLicense[] licenses, out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus rootUsersR, out ServerUser[] rootUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources, out ReturnStatus transactionsR, out ServerTransaction[] transactions) {
            // The three arguments go out in the order IncludeCompleted, AllPending, since,
            // matching the request's parameter order.
            object[] results = this.Invoke("GetAll", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since});
            accountR = ((ReturnStatus)(results[1]));
            account = ((ServerAccount)(results[2]));
            licenseR = ((ReturnStatus)(results[3]));
            license = ((ServerLicense)(results[4]));
            // The account type is unboxed straight to ACCOUNT_TYPES. It has no status of its own
            // and sits between the license pair and the licenses pair.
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
            // The overall status is read last but lives at index 0; the section statuses are not
            // combined into it here, so each must be checked separately.
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetAllAsync(bool IncludeCompleted, bool AllPending, System.DateTime since) {
            this.GetAllAsync(IncludeCompleted, AllPending, since, null);
        }
        
        /// <summary>
        /// Only the three request arguments are sent. The many out values of the blocking form
        /// exist only inside the results handed to GetAllCompleted.
        /// </summary>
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
                // The raw results keep the same 18-item layout the blocking method unpacks, so a
                // subscriber reading them must use those same indices.
                this.GetAllCompleted(this, new GetAllCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Works like GetAll but adds a ref timestamp at index 1 of the response, which shifts
        /// every later item up by one. The account status moves from 1 to 2 and the transactions
        /// array from 17 to 18, for 19 items in all. A change to the part order must shift all
        /// these indices together.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllWithTimestamp", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllWithTimestamp(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out ReturnStatus accountR, out ServerAccount account, out ReturnStatus licenseR, out ServerLicense license, out ACCOUNT_TYPES type, out ReturnStatus licensesR, out ServerLicense[] licenses, out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus rootUsersR, out ServerUser[] rootUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources, out ReturnStatus transactionsR, out ServerTransaction[] transactions) {
            // timestamp is sent as the fourth request element, after IncludeCompleted, AllPending
            // and since.
            object[] results = this.Invoke("GetAllWithTimestamp", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            // The caller's timestamp is replaced by the value the server returned, so a caller
            // that reuses the same variable sends that returned value on its next call.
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
            // As in GetAll, the overall status at index 0 is independent of the seven section
            // statuses unpacked above.
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// timestamp is passed by value here, so the updated timestamp arrives only inside the
        /// results given to GetAllWithTimestampCompleted.
        /// </summary>
        public void GetAllWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            this.GetAllWithTimestampAsync(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        public void GetAllWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp, object userState) {
            if ((this.GetAllWithTimestampOperationCompleted == null)) {
                this.GetAllWithTimestampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllWithTimestampOperationCompleted);
            }
            // The four values keep the same order as in the blocking request, with timestamp last.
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
        
        /// <summary>
        /// Mirrors GetAllWithTimestamp index for index, with timestamp at 1 and transactions at 18.
        /// It unpacks into SRST, SAT, SLT, SUT, SPT, SRT and STT, and reads the account type as a
        /// plain int at index 6 instead of ACCOUNT_TYPES.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllWithTimestamp2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetAllWithTimestamp2(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out SRST accountR, out SAT account, out SRST licenseR, out SLT license, out int accountType, out SRST licensesR, out SLT[] licenses, out SRST usersR, out SUT[] users, out SRST rootUsersR, out SUT[] rootUsers, out SRST participantsR, out SPT[] participants, out SRST resourcesR, out SRT[] resources, out SRST transactionsR, out STT[] transactions) {
            object[] results = this.Invoke("GetAllWithTimestamp2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            // timestamp is overwritten before any status is examined, just as in
            // GetAllWithTimestamp.
            timestamp = ((System.DateTime)(results[1]));
            accountR = ((SRST)(results[2]));
            account = ((SAT)(results[3]));
            licenseR = ((SRST)(results[4]));
            license = ((SLT)(results[5]));
            // Unboxed as int, so no enum applies; the value is whatever number the response held
            // at index 6.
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
        
        public void GetAllWithTimestamp2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            this.GetAllWithTimestamp2Async(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        /// <summary>
        /// Uses its own cached delegate and raises GetAllWithTimestamp2Completed with raw results
        /// in the 19-item layout above.
        /// </summary>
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
        
        /// <summary>
        /// Takes no arguments and returns three of the GetAll sections, each a status followed by
        /// its array. Users sit at 1 and 2, participants at 3 and 4 and resources at 5 and 6, with
        /// the overall status at 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllExplorer", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllExplorer(out ReturnStatus usersR, out ServerUser[] users, out ReturnStatus participantsR, out ServerParticipant[] participants, out ReturnStatus resourcesR, out ServerResource[] resources) {
            // An empty parameter array is sent because the request has no elements.
            object[] results = this.Invoke("GetAllExplorer", new object[0]);
            usersR = ((ReturnStatus)(results[1]));
            users = ((ServerUser[])(results[2]));
            participantsR = ((ReturnStatus)(results[3]));
            participants = ((ServerParticipant[])(results[4]));
            resourcesR = ((ReturnStatus)(results[5]));
            resources = ((ServerResource[])(results[6]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetAllExplorerAsync() {
            this.GetAllExplorerAsync(null);
        }
        
        /// <summary>
        /// Starts the no-argument call; with a null userState this call cannot be singled out from
        /// other null-state calls when cancelling.
        /// </summary>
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
        
        /// <summary>
        /// Incremental form of GetAllExplorer: since is sent as the only request element and
        /// replaced by the value at index 1. Each section now has three items: a status, the record
        /// array and a uint array written to the matching deleted argument. Users use 2 to 4,
        /// participants 5 to 7 and resources 8 to 10, for 11 items in all.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllExplorerSince", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllExplorerSince(ref System.DateTime since, out ReturnStatus usersR, out ServerUser[] users, out uint[] deletedUsers, out ReturnStatus participantsR, out ServerParticipant[] participants, out uint[] deletedParticipants, out ReturnStatus resourcesR, out ServerResource[] resources, out uint[] deletedResources) {
            object[] results = this.Invoke("GetAllExplorerSince", new object[] {
                        since});
            // since is overwritten before any status is checked, so even a failed section leaves
            // the caller holding the returned value, and reusing the variable sends that value
            // next time.
            since = ((System.DateTime)(results[1]));
            usersR = ((ReturnStatus)(results[2]));
            users = ((ServerUser[])(results[3]));
            // Deleted entries arrive as bare uint arrays, not as record objects; a null element
            // casts to a null array.
            deletedUsers = ((uint[])(results[4]));
            participantsR = ((ReturnStatus)(results[5]));
            participants = ((ServerParticipant[])(results[6]));
            deletedParticipants = ((uint[])(results[7]));
            resourcesR = ((ReturnStatus)(results[8]));
            resources = ((ServerResource[])(results[9]));
            deletedResources = ((uint[])(results[10]));
            // The overall status at index 0 is returned after all out values are set; the three
            // section statuses must be checked separately.
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// since is passed by value here, so the server's updated value reaches the caller only
        /// through the results in GetAllExplorerSinceCompleted.
        /// </summary>
        public void GetAllExplorerSinceAsync(System.DateTime since) {
            this.GetAllExplorerSinceAsync(since, null);
        }
        
        public void GetAllExplorerSinceAsync(System.DateTime since, object userState) {
            if ((this.GetAllExplorerSinceOperationCompleted == null)) {
                this.GetAllExplorerSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllExplorerSinceOperationCompleted);
            }
            // since is the only element sent, and it keeps the position it has in the blocking
            // request.
            this.InvokeAsync("GetAllExplorerSince", new object[] {
                        since}, this.GetAllExplorerSinceOperationCompleted, userState);
        }
        
        private void OnGetAllExplorerSinceOperationCompleted(object arg) {
            if ((this.GetAllExplorerSinceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results handed to the event args keep the 11-item layout of the blocking
                // method, with the returned since at index 1.
                this.GetAllExplorerSinceCompleted(this, new GetAllExplorerSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
