/*
 * Acts as a SOAP client for remote operations that list, add, remove and update resources, read a
 * resource's log, and move file contents up and down in chunks, plus one participant update. Each
 * blocking method packs its arguments into an object array, calls the inherited Invoke, and
 * unpacks the returned array, where the return value sits at index 0 and the ref and out values
 * follow in declaration order. Each Async overload hands the same arguments to InvokeAsync, and a
 * callback delegate is created on first use and cached in a field. When the call completes, that
 * callback reaches a private handler, which raises the public Completed event only if a handler is
 * subscribed. The resource and file operations whose names end in 2 take SRT and return SRST,
 * where their counterparts use ServerResource and ReturnStatus.
 */
namespace DashBoard.net.liveprojectserver {
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <summary>
        /// Convenience overload that supplies a null userState, so the completion event cannot use
        /// its UserState to tell this call apart from other calls started the same way.
        /// </summary>
        public void UpdateParticipant2Async(SPT updatedParticipant) {
            this.UpdateParticipant2Async(updatedParticipant, null);
        }
        
        /// <summary>
        /// Starts the UpdateParticipant2 request and returns at once; the outcome arrives only
        /// through UpdateParticipant2Completed, so a caller that has not subscribed never sees the
        /// result or any error.
        /// </summary>
        public void UpdateParticipant2Async(SPT updatedParticipant, object userState) {
            // The delegate is built only when the field is still null and is then reused by every
            // later call, so repeated async calls share one callback instance.
            if ((this.UpdateParticipant2OperationCompleted == null)) {
                // The delegate wraps the private handler below; InvokeAsync calls it with an
                // InvokeCompletedEventArgs once the response, an error or a cancellation is in.
                this.UpdateParticipant2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateParticipant2OperationCompleted);
            }
            // The operation name must match the SOAP method attribute on the blocking counterpart,
            // and userState is passed through untouched so it comes back as UserState in the event
            // args.
            this.InvokeAsync("UpdateParticipant2", new object[] {
                        updatedParticipant}, this.UpdateParticipant2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion object as a plain object; the cast below depends on InvokeAsync
        /// always passing InvokeCompletedEventArgs to callbacks registered this way.
        /// </summary>
        private void OnUpdateParticipant2OperationCompleted(object arg) {
            // With no subscriber the results, including any Error, are dropped here and nothing is
            // thrown, so a failed async call can pass unnoticed.
            if ((this.UpdateParticipant2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array goes into the operation-specific event args in the same
                // order Invoke would return it, together with Error, Cancelled and the caller's
                // UserState.
                this.UpdateParticipant2Completed(this, new UpdateParticipant2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Document/literal wrapped style puts the parameters inside a request element named after
        /// the operation in the given namespace, so renaming the method, its parameters or these
        /// strings changes the message on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetLog", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetLog(ServerResource resource, out LogEntry[] logEntries) {
            // A single argument, the resource, is sent; a SOAP fault or transport failure surfaces
            // here as an exception from Invoke, and no status is returned in that case.
            object[] results = this.Invoke("GetLog", new object[] {
                        resource});
            // results[1] holds the only out value, the log entries; a reference cast passes null
            // through, so an absent array reaches the caller as null rather than as an empty
            // array.
            logEntries = ((LogEntry[])(results[1]));
            // The status is read after the out value is assigned, but it always sits at index 0 of
            // the array.
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Overload without userState; it delegates with null.
        /// </summary>
        public void GetLogAsync(ServerResource resource) {
            this.GetLogAsync(resource, null);
        }
        
        /// <summary>
        /// Async form of GetLog; it has no out parameter, so the log entries are available only
        /// from GetLogCompletedEventArgs when GetLogCompleted fires.
        /// </summary>
        public void GetLogAsync(ServerResource resource, object userState) {
            // Same lazy, once-only creation of the cached callback as in the other Async methods
            // in this class.
            if ((this.GetLogOperationCompleted == null)) {
                this.GetLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLogOperationCompleted);
            }
            // Argument list mirrors the blocking call exactly, with the resource as the only
            // element.
            this.InvokeAsync("GetLog", new object[] {
                        resource}, this.GetLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the generic completion object into GetLogCompletedEventArgs for subscribers.
        /// </summary>
        private void OnGetLogOperationCompleted(object arg) {
            // Skipped entirely when GetLogCompleted has no handlers.
            if ((this.GetLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLogCompleted(this, new GetLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Requests one chunk of a file revision; the byte array is declared base64Binary, so the
        /// chunk travels as base64 text and is decoded back to bytes before it is assigned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/DownloadFileRevision", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus DownloadFileRevision(ServerResource resource, long revision, long offset, int bufferSize, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] chunk) {
            // Values are boxed in parameter order; for revision 3, offset 8192 and bufferSize 4096
            // the array becomes resource, 3L, 8192L, 4096, and the service must read them in that
            // order.
            object[] results = this.Invoke("DownloadFileRevision", new object[] {
                        resource,
                        revision,
                        offset,
                        bufferSize});
            // The chunk length is whatever the response carries, so a caller stepping through a
            // file should advance its offset by chunk.Length and not assume bufferSize bytes came
            // back.
            chunk = ((byte[])(results[1]));
            // Index 0 is the status; index 1 was the chunk.
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Overload that starts the revision download with a null userState.
        /// </summary>
        public void DownloadFileRevisionAsync(ServerResource resource, long revision, long offset, int bufferSize) {
            this.DownloadFileRevisionAsync(resource, revision, offset, bufferSize, null);
        }
        
        /// <summary>
        /// Async chunk download; it has no chunk parameter, so the bytes are reachable only through
        /// DownloadFileRevisionCompletedEventArgs.
        /// </summary>
        public void DownloadFileRevisionAsync(ServerResource resource, long revision, long offset, int bufferSize, object userState) {
            // Creates the cached callback on first use.
            if ((this.DownloadFileRevisionOperationCompleted == null)) {
                this.DownloadFileRevisionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFileRevisionOperationCompleted);
            }
            // Same four arguments, in the same order, as the blocking DownloadFileRevision.
            this.InvokeAsync("DownloadFileRevision", new object[] {
                        resource,
                        revision,
                        offset,
                        bufferSize}, this.DownloadFileRevisionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DownloadFileRevisionCompleted with the results array, which holds the status and
        /// then the chunk.
        /// </summary>
        private void OnDownloadFileRevisionOperationCompleted(object arg) {
            // No subscriber means the downloaded chunk is simply discarded.
            if ((this.DownloadFileRevisionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFileRevisionCompleted(this, new DownloadFileRevisionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request shape and result layout as DownloadFileRevision, sent under its own SOAP
        /// action, with an SRT as the resource and an SRST as the status.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/DownloadFileRevision2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST DownloadFileRevision2(SRT resource, long revision, long offset, int bufferSize, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] chunk) {
            // Arguments go in the order resource, revision, offset, bufferSize, matching the
            // parameter list.
            object[] results = this.Invoke("DownloadFileRevision2", new object[] {
                        resource,
                        revision,
                        offset,
                        bufferSize});
            // The chunk is at results[1]; a null is passed through unchanged by the cast.
            chunk = ((byte[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts DownloadFileRevision2 with a null userState.
        /// </summary>
        public void DownloadFileRevision2Async(SRT resource, long revision, long offset, int bufferSize) {
            this.DownloadFileRevision2Async(resource, revision, offset, bufferSize, null);
        }
        
        /// <summary>
        /// Async counterpart; the chunk comes back only through
        /// DownloadFileRevision2CompletedEventArgs.
        /// </summary>
        public void DownloadFileRevision2Async(SRT resource, long revision, long offset, int bufferSize, object userState) {
            // The callback field is filled once and then reused.
            if ((this.DownloadFileRevision2OperationCompleted == null)) {
                this.DownloadFileRevision2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFileRevision2OperationCompleted);
            }
            // The argument order must stay in line with the blocking DownloadFileRevision2.
            this.InvokeAsync("DownloadFileRevision2", new object[] {
                        resource,
                        revision,
                        offset,
                        bufferSize}, this.DownloadFileRevision2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to DownloadFileRevision2Completed subscribers, if there are any.
        /// </summary>
        private void OnDownloadFileRevision2OperationCompleted(object arg) {
            if ((this.DownloadFileRevision2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFileRevision2Completed(this, new DownloadFileRevision2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the resource list; the request carries no parameters, so only the empty wrapper
        /// element is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetResources", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetResources(out ServerResource[] resources) {
            // An empty array, not null, is passed for the operation's zero arguments.
            object[] results = this.Invoke("GetResources", new object[0]);
            // results[1] is the resource array; the cast passes a missing array through as null.
            resources = ((ServerResource[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts GetResources with a null userState.
        /// </summary>
        public void GetResourcesAsync() {
            this.GetResourcesAsync(null);
        }
        
        /// <summary>
        /// Async listing; the resources arrive through GetResourcesCompletedEventArgs.
        /// </summary>
        public void GetResourcesAsync(object userState) {
            // Callback created on the first async listing call only.
            if ((this.GetResourcesOperationCompleted == null)) {
                this.GetResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourcesOperationCompleted);
            }
            // Passes the same empty argument array as the blocking form.
            this.InvokeAsync("GetResources", new object[0], this.GetResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data in GetResourcesCompletedEventArgs.
        /// </summary>
        private void OnGetResourcesOperationCompleted(object arg) {
            // Listing results are dropped when nothing is subscribed.
            if ((this.GetResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourcesCompleted(this, new GetResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRT and SRST version of GetResources, sent under its own SOAP action and with the same
        /// empty request and result layout.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetResources2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetResources2(out SRT[] resources) {
            // No arguments, so an empty array is passed.
            object[] results = this.Invoke("GetResources2", new object[0]);
            // The resource list is read from index 1, as in GetResources.
            resources = ((SRT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts GetResources2 with a null userState.
        /// </summary>
        public void GetResources2Async() {
            this.GetResources2Async(null);
        }
        
        /// <summary>
        /// Async form; the list reaches callers through GetResources2Completed.
        /// </summary>
        public void GetResources2Async(object userState) {
            if ((this.GetResources2OperationCompleted == null)) {
                this.GetResources2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResources2OperationCompleted);
            }
            // Sends the same empty argument array as the blocking GetResources2.
            this.InvokeAsync("GetResources2", new object[0], this.GetResources2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds GetResources2CompletedEventArgs from the completion object.
        /// </summary>
        private void OnGetResources2OperationCompleted(object arg) {
            if ((this.GetResources2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResources2Completed(this, new GetResources2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a batch of resources; because resources is ref, the caller's variable is replaced
        /// after the call by the array deserialized from the response, so references still held to
        /// the old array or its elements do not see what the service sent back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddResources", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddResources(ref ServerResource[] resources, out ReturnStatus[] statuses) {
            // The array is sent as one argument; the service returns a resource array, a per-item
            // status array and an overall status.
            object[] results = this.Invoke("AddResources", new object[] {
                        resources});
            // The response layout is status, resources, statuses at indexes 0, 1 and 2; for
            // example, results[2] is the ReturnStatus array.
            resources = ((ServerResource[])(results[1]));
            // statuses is an out value taken from index 2; the cast passes null through if the
            // response has none.
            statuses = ((ReturnStatus[])(results[2]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts AddResources with a null userState.
        /// </summary>
        public void AddResourcesAsync(ServerResource[] resources) {
            this.AddResourcesAsync(resources, null);
        }
        
        /// <summary>
        /// Takes resources by value, so the caller's array is not replaced; the service's resources
        /// and statuses are reachable only through AddResourcesCompletedEventArgs.
        /// </summary>
        public void AddResourcesAsync(ServerResource[] resources, object userState) {
            // Callback cached after first use.
            if ((this.AddResourcesOperationCompleted == null)) {
                this.AddResourcesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResourcesOperationCompleted);
            }
            // Sends the array as given, like the blocking call.
            this.InvokeAsync("AddResources", new object[] {
                        resources}, this.AddResourcesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddResourcesCompleted with the three-element results array.
        /// </summary>
        private void OnAddResourcesOperationCompleted(object arg) {
            if ((this.AddResourcesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddResourcesCompleted(this, new AddResourcesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Batch add using SRT items and SRST statuses, with the same ref and out pattern as
        /// AddResources: the caller's array is replaced with the returned one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/AddResources2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST AddResources2(ref SRT[] resources, out SRST[] statuses) {
            // One argument, the SRT array.
            object[] results = this.Invoke("AddResources2", new object[] {
                        resources});
            // The returned SRT array at index 1 overwrites the caller's reference.
            resources = ((SRT[])(results[1]));
            // Per-item SRST values come from index 2.
            statuses = ((SRST[])(results[2]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts AddResources2 with a null userState.
        /// </summary>
        public void AddResources2Async(SRT[] resources) {
            this.AddResources2Async(resources, null);
        }
        
        /// <summary>
        /// By-value async form; the updated array is available only from the event args.
        /// </summary>
        public void AddResources2Async(SRT[] resources, object userState) {
            if ((this.AddResources2OperationCompleted == null)) {
                this.AddResources2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddResources2OperationCompleted);
            }
            // The argument layout matches the blocking AddResources2.
            this.InvokeAsync("AddResources2", new object[] {
                        resources}, this.AddResources2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to AddResources2Completed subscribers.
        /// </summary>
        private void OnAddResources2OperationCompleted(object arg) {
            if ((this.AddResources2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddResources2Completed(this, new AddResources2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Removes one resource; with no ref or out parameters the results array carries only the
        /// status at index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveResource", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus RemoveResource(ServerResource resource) {
            // The resource is sent as the single argument.
            object[] results = this.Invoke("RemoveResource", new object[] {
                        resource});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts RemoveResource with a null userState.
        /// </summary>
        public void RemoveResourceAsync(ServerResource resource) {
            this.RemoveResourceAsync(resource, null);
        }
        
        /// <summary>
        /// Async removal; its status comes back through RemoveResourceCompletedEventArgs.
        /// </summary>
        public void RemoveResourceAsync(ServerResource resource, object userState) {
            if ((this.RemoveResourceOperationCompleted == null)) {
                this.RemoveResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveResourceOperationCompleted);
            }
            // Same single argument as the blocking call.
            this.InvokeAsync("RemoveResource", new object[] {
                        resource}, this.RemoveResourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveResourceCompleted only when it has handlers.
        /// </summary>
        private void OnRemoveResourceOperationCompleted(object arg) {
            if ((this.RemoveResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveResourceCompleted(this, new RemoveResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRT version of RemoveResource, returning an SRST from index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/RemoveResource2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST RemoveResource2(SRT resource) {
            // Sends only the resource.
            object[] results = this.Invoke("RemoveResource2", new object[] {
                        resource});
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts RemoveResource2 with a null userState.
        /// </summary>
        public void RemoveResource2Async(SRT resource) {
            this.RemoveResource2Async(resource, null);
        }
        
        /// <summary>
        /// Async form; its result reaches RemoveResource2Completed subscribers.
        /// </summary>
        public void RemoveResource2Async(SRT resource, object userState) {
            if ((this.RemoveResource2OperationCompleted == null)) {
                this.RemoveResource2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveResource2OperationCompleted);
            }
            this.InvokeAsync("RemoveResource2", new object[] {
                        resource}, this.RemoveResource2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps completion data in RemoveResource2CompletedEventArgs.
        /// </summary>
        private void OnRemoveResource2OperationCompleted(object arg) {
            if ((this.RemoveResource2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveResource2Completed(this, new RemoveResource2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends an updated resource and returns only a status; the argument is not ref, so nothing
        /// the service changes is copied back into it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateResource", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateResource(ServerResource updatedResource) {
            // The resource is serialized into the request as it stands at this moment.
            object[] results = this.Invoke("UpdateResource", new object[] {
                        updatedResource});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts UpdateResource with a null userState.
        /// </summary>
        public void UpdateResourceAsync(ServerResource updatedResource) {
            this.UpdateResourceAsync(updatedResource, null);
        }
        
        /// <summary>
        /// Async update; completion is reported through UpdateResourceCompleted.
        /// </summary>
        public void UpdateResourceAsync(ServerResource updatedResource, object userState) {
            if ((this.UpdateResourceOperationCompleted == null)) {
                this.UpdateResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResourceOperationCompleted);
            }
            this.InvokeAsync("UpdateResource", new object[] {
                        updatedResource}, this.UpdateResourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion object as UpdateResourceCompletedEventArgs.
        /// </summary>
        private void OnUpdateResourceOperationCompleted(object arg) {
            if ((this.UpdateResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateResourceCompleted(this, new UpdateResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRT and SRST version of UpdateResource; the argument is likewise one-way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UpdateResource2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UpdateResource2(SRT updatedResource) {
            // Single-argument request.
            object[] results = this.Invoke("UpdateResource2", new object[] {
                        updatedResource});
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts UpdateResource2 with a null userState.
        /// </summary>
        public void UpdateResource2Async(SRT updatedResource) {
            this.UpdateResource2Async(updatedResource, null);
        }
        
        /// <summary>
        /// Async form of UpdateResource2.
        /// </summary>
        public void UpdateResource2Async(SRT updatedResource, object userState) {
            if ((this.UpdateResource2OperationCompleted == null)) {
                this.UpdateResource2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateResource2OperationCompleted);
            }
            this.InvokeAsync("UpdateResource2", new object[] {
                        updatedResource}, this.UpdateResource2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UpdateResource2Completed if it has handlers.
        /// </summary>
        private void OnUpdateResource2OperationCompleted(object arg) {
            if ((this.UpdateResource2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateResource2Completed(this, new UpdateResource2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Uploads one chunk: buffer carries the bytes, offset and bytesRead are forwarded as
        /// given, and only a status comes back. The whole buffer is serialized whatever bytesRead
        /// says, so a 4096-byte buffer becomes 5464 base64 characters even if only its first 100
        /// bytes are meant.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFile", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UploadFile(ServerResource resource, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buffer, long offset, int bytesRead) {
            // Arguments go in the order resource, buffer, offset, bytesRead; for instance offset
            // 8192 and bytesRead 1808 travel as 8192L and 1808.
            object[] results = this.Invoke("UploadFile", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFile with a null userState.
        /// </summary>
        public void UploadFileAsync(ServerResource resource, byte[] buffer, long offset, int bytesRead) {
            this.UploadFileAsync(resource, buffer, offset, bytesRead, null);
        }
        
        /// <summary>
        /// Async chunk upload; the buffer is serialized when the request is sent, so changing it
        /// before completion is reported may change what is sent.
        /// </summary>
        public void UploadFileAsync(ServerResource resource, byte[] buffer, long offset, int bytesRead, object userState) {
            if ((this.UploadFileOperationCompleted == null)) {
                this.UploadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileOperationCompleted);
            }
            // The argument order matches the blocking UploadFile.
            this.InvokeAsync("UploadFile", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead}, this.UploadFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UploadFileCompleted with the status-only results.
        /// </summary>
        private void OnUploadFileOperationCompleted(object arg) {
            if ((this.UploadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileCompleted(this, new UploadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like UploadFile but with a fifth argument, a log message string, sent after bytesRead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFileWithLog", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UploadFileWithLog(ServerResource resource, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buffer, long offset, int bytesRead, string logMessage) {
            // The logMessage goes last in the array, matching the parameter order.
            object[] results = this.Invoke("UploadFileWithLog", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead,
                        logMessage});
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFileWithLog with a null userState.
        /// </summary>
        public void UploadFileWithLogAsync(ServerResource resource, byte[] buffer, long offset, int bytesRead, string logMessage) {
            this.UploadFileWithLogAsync(resource, buffer, offset, bytesRead, logMessage, null);
        }
        
        /// <summary>
        /// Async form; it carries the same five arguments as the blocking UploadFileWithLog.
        /// </summary>
        public void UploadFileWithLogAsync(ServerResource resource, byte[] buffer, long offset, int bytesRead, string logMessage, object userState) {
            if ((this.UploadFileWithLogOperationCompleted == null)) {
                this.UploadFileWithLogOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileWithLogOperationCompleted);
            }
            this.InvokeAsync("UploadFileWithLog", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead,
                        logMessage}, this.UploadFileWithLogOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to UploadFileWithLogCompleted.
        /// </summary>
        private void OnUploadFileWithLogOperationCompleted(object arg) {
            if ((this.UploadFileWithLogCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileWithLogCompleted(this, new UploadFileWithLogCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRT and SRST version of UploadFileWithLog; the full buffer is still serialized
        /// regardless of bytesRead.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFileWithLog2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UploadFileWithLog2(SRT resource, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buffer, long offset, int bytesRead, string logMessage) {
            // Five arguments in the same order as UploadFileWithLog.
            object[] results = this.Invoke("UploadFileWithLog2", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead,
                        logMessage});
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFileWithLog2 with a null userState.
        /// </summary>
        public void UploadFileWithLog2Async(SRT resource, byte[] buffer, long offset, int bytesRead, string logMessage) {
            this.UploadFileWithLog2Async(resource, buffer, offset, bytesRead, logMessage, null);
        }
        
        /// <summary>
        /// Async form of UploadFileWithLog2.
        /// </summary>
        public void UploadFileWithLog2Async(SRT resource, byte[] buffer, long offset, int bytesRead, string logMessage, object userState) {
            if ((this.UploadFileWithLog2OperationCompleted == null)) {
                this.UploadFileWithLog2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileWithLog2OperationCompleted);
            }
            this.InvokeAsync("UploadFileWithLog2", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead,
                        logMessage}, this.UploadFileWithLog2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UploadFileWithLog2Completed when subscribed.
        /// </summary>
        private void OnUploadFileWithLog2OperationCompleted(object arg) {
            if ((this.UploadFileWithLog2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileWithLog2Completed(this, new UploadFileWithLog2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a resource, a hash string and a flag; resource and filesMatch are both ref, so
        /// after the call they hold the service's values. The hash is passed as given and nothing
        /// here computes or checks it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFileStart", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UploadFileStart(ref SRT resource, string hash, ref bool filesMatch) {
            // The response layout is status, resource, filesMatch at indexes 0, 1 and 2.
            object[] results = this.Invoke("UploadFileStart", new object[] {
                        resource,
                        hash,
                        filesMatch});
            // The caller's resource reference is replaced by a newly deserialized SRT, not updated
            // in place.
            resource = ((SRT)(results[1]));
            // The flag is unboxed from index 2 and overwrites whatever value the caller sent in.
            filesMatch = ((bool)(results[2]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFileStart with a null userState.
        /// </summary>
        public void UploadFileStartAsync(SRT resource, string hash, bool filesMatch) {
            this.UploadFileStartAsync(resource, hash, filesMatch, null);
        }
        
        /// <summary>
        /// Takes resource and filesMatch by value, so the returned resource and flag are available
        /// only through UploadFileStartCompletedEventArgs.
        /// </summary>
        public void UploadFileStartAsync(SRT resource, string hash, bool filesMatch, object userState) {
            if ((this.UploadFileStartOperationCompleted == null)) {
                this.UploadFileStartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileStartOperationCompleted);
            }
            // Sends the same three arguments as the blocking UploadFileStart.
            this.InvokeAsync("UploadFileStart", new object[] {
                        resource,
                        hash,
                        filesMatch}, this.UploadFileStartOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to UploadFileStartCompleted subscribers.
        /// </summary>
        private void OnUploadFileStartOperationCompleted(object arg) {
            if ((this.UploadFileStartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileStartCompleted(this, new UploadFileStartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Chunk upload in SRT and SRST form, with the same argument layout as UploadFile; nothing
        /// in this class ties it to UploadFileStart or UploadFileFinish, so any sequence the
        /// service expects is up to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFile2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UploadFile2(SRT resource, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buffer, long offset, int bytesRead) {
            // Four arguments: resource, buffer, offset, bytesRead.
            object[] results = this.Invoke("UploadFile2", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead});
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFile2 with a null userState.
        /// </summary>
        public void UploadFile2Async(SRT resource, byte[] buffer, long offset, int bytesRead) {
            this.UploadFile2Async(resource, buffer, offset, bytesRead, null);
        }
        
        /// <summary>
        /// Async chunk upload in the SRT and SRST form.
        /// </summary>
        public void UploadFile2Async(SRT resource, byte[] buffer, long offset, int bytesRead, object userState) {
            if ((this.UploadFile2OperationCompleted == null)) {
                this.UploadFile2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFile2OperationCompleted);
            }
            this.InvokeAsync("UploadFile2", new object[] {
                        resource,
                        buffer,
                        offset,
                        bytesRead}, this.UploadFile2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UploadFile2Completed with the status-only results.
        /// </summary>
        private void OnUploadFile2OperationCompleted(object arg) {
            if ((this.UploadFile2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFile2Completed(this, new UploadFile2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a resource, a hash and a log message and returns only a status; no client-side
        /// state links this call to earlier chunk uploads, so the arguments alone must identify the
        /// upload.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/UploadFileFinish", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST UploadFileFinish(SRT resource, string hash, string logMessage) {
            // The argument order is resource, hash, logMessage.
            object[] results = this.Invoke("UploadFileFinish", new object[] {
                        resource,
                        hash,
                        logMessage});
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts UploadFileFinish with a null userState.
        /// </summary>
        public void UploadFileFinishAsync(SRT resource, string hash, string logMessage) {
            this.UploadFileFinishAsync(resource, hash, logMessage, null);
        }
        
        /// <summary>
        /// Async form; the outcome is reported through UploadFileFinishCompleted.
        /// </summary>
        public void UploadFileFinishAsync(SRT resource, string hash, string logMessage, object userState) {
            if ((this.UploadFileFinishOperationCompleted == null)) {
                this.UploadFileFinishOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadFileFinishOperationCompleted);
            }
            this.InvokeAsync("UploadFileFinish", new object[] {
                        resource,
                        hash,
                        logMessage}, this.UploadFileFinishOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps completion data in UploadFileFinishCompletedEventArgs.
        /// </summary>
        private void OnUploadFileFinishOperationCompleted(object arg) {
            if ((this.UploadFileFinishCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadFileFinishCompleted(this, new UploadFileFinishCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Chunk download without a revision argument; the request carries resource, offset and
        /// bufferSize, and the chunk returns as base64-decoded bytes.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/DownloadFile", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus DownloadFile(ServerResource resource, long offset, int bufferSize, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] chunk) {
            // For offset 0 and bufferSize 4096 the array is resource, 0L, 4096.
            object[] results = this.Invoke("DownloadFile", new object[] {
                        resource,
                        offset,
                        bufferSize});
            // The chunk length comes from the response, not from bufferSize, and a missing chunk
            // passes through as null.
            chunk = ((byte[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts DownloadFile with a null userState.
        /// </summary>
        public void DownloadFileAsync(ServerResource resource, long offset, int bufferSize) {
            this.DownloadFileAsync(resource, offset, bufferSize, null);
        }
        
        /// <summary>
        /// Async download; the chunk is reachable only through DownloadFileCompletedEventArgs.
        /// </summary>
        public void DownloadFileAsync(ServerResource resource, long offset, int bufferSize, object userState) {
            if ((this.DownloadFileOperationCompleted == null)) {
                this.DownloadFileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFileOperationCompleted);
            }
            // The argument layout matches the blocking DownloadFile.
            this.InvokeAsync("DownloadFile", new object[] {
                        resource,
                        offset,
                        bufferSize}, this.DownloadFileOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards completion to DownloadFileCompleted subscribers.
        /// </summary>
        private void OnDownloadFileOperationCompleted(object arg) {
            if ((this.DownloadFileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFileCompleted(this, new DownloadFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRT and SRST version of DownloadFile with the same three-argument request and the chunk
        /// at index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/DownloadFile2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST DownloadFile2(SRT resource, long offset, int bufferSize, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] chunk) {
            // Arguments go in the order resource, offset, bufferSize.
            object[] results = this.Invoke("DownloadFile2", new object[] {
                        resource,
                        offset,
                        bufferSize});
            // The out chunk is read from index 1, as in DownloadFile.
            chunk = ((byte[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts DownloadFile2 with a null userState.
        /// </summary>
        public void DownloadFile2Async(SRT resource, long offset, int bufferSize) {
            this.DownloadFile2Async(resource, offset, bufferSize, null);
        }
        
        /// <summary>
        /// Async form of DownloadFile2; the chunk arrives through the event args.
        /// </summary>
        public void DownloadFile2Async(SRT resource, long offset, int bufferSize, object userState) {
            if ((this.DownloadFile2OperationCompleted == null)) {
                this.DownloadFile2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadFile2OperationCompleted);
            }
            this.InvokeAsync("DownloadFile2", new object[] {
                        resource,
                        offset,
                        bufferSize}, this.DownloadFile2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Last completion handler; like the others, it raises its event only when a handler is
        /// attached and otherwise drops the result.
        /// </summary>
        private void OnDownloadFile2OperationCompleted(object arg) {
            if ((this.DownloadFile2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadFile2Completed(this, new DownloadFile2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
