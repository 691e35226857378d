/*
 * Client calls for file sizes, file hashes and transaction queries. Most come in a plain form
 * using ReturnStatus, ServerResource and ServerTransaction, and a "2" form that uses SRST, SRT and
 * STT in their place. Each operation follows one pattern. The blocking method passes its
 * arguments, in declared order, to Invoke and unpacks the returned array with the status at
 * results[0] and out or ref values after it. The Async pair creates one completion delegate per
 * operation on first use, starts InvokeAsync, and on completion raises the matching Completed
 * event with typed event args.
 */
#pragma warning disable 1591

namespace DashBoard.net.liveprojectserver {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Microsoft.Web.Services3;

    /// <remarks/>
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetFileSize", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetFileSize(ServerResource resource, out long size) {
            // Invoke blocks the calling thread until the reply arrives or the timeout expires. The
            // name passed selects this method's SOAP mapping, so it must match the method name.
            object[] results = this.Invoke("GetFileSize", new object[] {
                        resource});
            // The cast unboxes, so a null or non-long value at results[1] throws rather than
            // giving zero. Size is assigned whatever the returned status says.
            size = ((long)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileSizeAsync(ServerResource resource) {
            // A null userState gives completions from this overload no tag to tell concurrent
            // calls apart.
            this.GetFileSizeAsync(resource, null);
        }
        
        /// <remarks/>
        public void GetFileSizeAsync(ServerResource resource, object userState) {
            // The delegate is built once and stored, so every later GetFileSizeAsync call on this
            // instance reports through the same handler.
            if ((this.GetFileSizeOperationCompleted == null)) {
                this.GetFileSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSizeOperationCompleted);
            }
            // Returns at once. The reply comes back through OnGetFileSizeOperationCompleted,
            // carrying userState unchanged so the caller can match it to its request.
            this.InvokeAsync("GetFileSize", new object[] {
                        resource}, this.GetFileSizeOperationCompleted, userState);
        }
        
        private void OnGetFileSizeOperationCompleted(object arg) {
            // When GetFileSizeCompleted is null the completion, including any error or cancellation, is dropped
            // without notice.
            if ((this.GetFileSizeCompleted != null)) {
                // InvokeAsync passes this callback an InvokeCompletedEventArgs, and its Results
                // array has the same layout as in the blocking call.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are not thrown here; they travel inside the event args for
                // the handler to check.
                this.GetFileSizeCompleted(this, new GetFileSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetFileSize2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetFileSize2(SRT resource, out long size) {
            // Same layout as GetFileSize, with size at results[1], but the resource is sent as an
            // SRT and the status comes back as SRST.
            object[] results = this.Invoke("GetFileSize2", new object[] {
                        resource});
            // Unboxing fails with an exception if the reply has no size value.
            size = ((long)(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileSize2Async(SRT resource) {
            // Forwards with a null userState.
            this.GetFileSize2Async(resource, null);
        }
        
        /// <remarks/>
        public void GetFileSize2Async(SRT resource, object userState) {
            if ((this.GetFileSize2OperationCompleted == null)) {
                // Created once per instance, then reused by every GetFileSize2Async call.
                this.GetFileSize2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileSize2OperationCompleted);
            }
            // The completion reaches GetFileSize2Completed through
            // OnGetFileSize2OperationCompleted.
            this.InvokeAsync("GetFileSize2", new object[] {
                        resource}, this.GetFileSize2OperationCompleted, userState);
        }
        
        private void OnGetFileSize2OperationCompleted(object arg) {
            // When GetFileSize2Completed is null the completion is dropped, errors included.
            if ((this.GetFileSize2Completed != null)) {
                // Results follow the blocking layout: status first, size second.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileSize2Completed(this, new GetFileSize2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetFileRevisionSize", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetFileRevisionSize(SRT resource, long revision, out long size) {
            // The revision goes on the wire after the resource. Only status and size come back, so
            // neither input is changed.
            object[] results = this.Invoke("GetFileRevisionSize", new object[] {
                        resource,
                        revision});
            // Size still sits at results[1] despite two inputs, because inputs are not echoed in
            // the result array.
            size = ((long)(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileRevisionSizeAsync(SRT resource, long revision) {
            // Forwards with a null userState.
            this.GetFileRevisionSizeAsync(resource, revision, null);
        }
        
        /// <remarks/>
        public void GetFileRevisionSizeAsync(SRT resource, long revision, object userState) {
            if ((this.GetFileRevisionSizeOperationCompleted == null)) {
                // Stored on first use and shared by all later calls of this operation on the
                // instance.
                this.GetFileRevisionSizeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileRevisionSizeOperationCompleted);
            }
            // The revision travels in the same position as in the blocking call.
            this.InvokeAsync("GetFileRevisionSize", new object[] {
                        resource,
                        revision}, this.GetFileRevisionSizeOperationCompleted, userState);
        }
        
        private void OnGetFileRevisionSizeOperationCompleted(object arg) {
            // With GetFileRevisionSizeCompleted null, the completion and any error are discarded.
            if ((this.GetFileRevisionSizeCompleted != null)) {
                // Results here hold status and size only.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileRevisionSizeCompleted(this, new GetFileRevisionSizeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetFileHash", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetFileHash(ServerResource resource, out string hashvalue) {
            // The hash comes back at results[1].
            object[] results = this.Invoke("GetFileHash", new object[] {
                        resource});
            // A reference cast passes null through, so a reply without a hash gives the caller
            // null instead of an exception.
            hashvalue = ((string)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileHashAsync(ServerResource resource) {
            // Forwards with a null userState.
            this.GetFileHashAsync(resource, null);
        }
        
        /// <remarks/>
        public void GetFileHashAsync(ServerResource resource, object userState) {
            if ((this.GetFileHashOperationCompleted == null)) {
                // One delegate per instance, built on first call.
                this.GetFileHashOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileHashOperationCompleted);
            }
            // Completion is reported through OnGetFileHashOperationCompleted.
            this.InvokeAsync("GetFileHash", new object[] {
                        resource}, this.GetFileHashOperationCompleted, userState);
        }
        
        private void OnGetFileHashOperationCompleted(object arg) {
            // With GetFileHashCompleted null, the completion and any error are discarded.
            if ((this.GetFileHashCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileHashCompleted(this, new GetFileHashCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetFileHash2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetFileHash2(SRT resource, out string hashvalue) {
            // The SRT/SRST form of GetFileHash, with the same result layout.
            object[] results = this.Invoke("GetFileHash2", new object[] {
                        resource});
            // A null hash reaches the caller as null.
            hashvalue = ((string)(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetFileHash2Async(SRT resource) {
            this.GetFileHash2Async(resource, null);
        }
        
        /// <remarks/>
        public void GetFileHash2Async(SRT resource, object userState) {
            if ((this.GetFileHash2OperationCompleted == null)) {
                // Created lazily and reused.
                this.GetFileHash2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFileHash2OperationCompleted);
            }
            // Returns immediately, and userState is carried to GetFileHash2Completed.
            this.InvokeAsync("GetFileHash2", new object[] {
                        resource}, this.GetFileHash2OperationCompleted, userState);
        }
        
        private void OnGetFileHash2OperationCompleted(object arg) {
            // With GetFileHash2Completed null, the completion and any error are discarded.
            if ((this.GetFileHash2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFileHash2Completed(this, new GetFileHash2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetTransactionsSince", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetTransactionsSince(bool IncludeCompleted, System.DateTime since, out ServerTransaction[] transactions) {
            // IncludeCompleted is sent first and since second; the server sees them in this order.
            object[] results = this.Invoke("GetTransactionsSince", new object[] {
                        IncludeCompleted,
                        since});
            // An absent array arrives as null, not as an empty array.
            transactions = ((ServerTransaction[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetTransactionsSinceAsync(bool IncludeCompleted, System.DateTime since) {
            // Forwards with a null userState.
            this.GetTransactionsSinceAsync(IncludeCompleted, since, null);
        }
        
        /// <remarks/>
        public void GetTransactionsSinceAsync(bool IncludeCompleted, System.DateTime since, object userState) {
            if ((this.GetTransactionsSinceOperationCompleted == null)) {
                // One shared delegate per instance for this operation.
                this.GetTransactionsSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionsSinceOperationCompleted);
            }
            // Same argument order as the blocking call.
            this.InvokeAsync("GetTransactionsSince", new object[] {
                        IncludeCompleted,
                        since}, this.GetTransactionsSinceOperationCompleted, userState);
        }
        
        private void OnGetTransactionsSinceOperationCompleted(object arg) {
            // With GetTransactionsSinceCompleted null, the completion and any error are discarded.
            if ((this.GetTransactionsSinceCompleted != null)) {
                // Results hold the status and the transaction array.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransactionsSinceCompleted(this, new GetTransactionsSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetCompletedTransactionsSinceWithTimestamp", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetCompletedTransactionsSinceWithTimestamp(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out ServerTransaction[] transactions) {
            // The ref timestamp is sent as the fourth argument with the value the caller passed
            // in.
            object[] results = this.Invoke("GetCompletedTransactionsSinceWithTimestamp", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            // The ref value is replaced by the server's timestamp at results[1], which pushes
            // transactions to results[2]. For example, a call made with timestamp T1 returns with
            // timestamp set to whatever the reply carries, not to T1.
            timestamp = ((System.DateTime)(results[1]));
            // Index 2 here, unlike the forms without a timestamp, where transactions sit at
            // results[1].
            transactions = ((ServerTransaction[])(results[2]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            // The async forms take timestamp by value, so the caller's variable is never updated.
            // The returned timestamp is only in the Results handed to the completed event.
            this.GetCompletedTransactionsSinceWithTimestampAsync(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceWithTimestampAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp, object userState) {
            if ((this.GetCompletedTransactionsSinceWithTimestampOperationCompleted == null)) {
                // Built on first use and reused for every later call.
                this.GetCompletedTransactionsSinceWithTimestampOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedTransactionsSinceWithTimestampOperationCompleted);
            }
            // The four values go out in the same order as in the blocking call.
            this.InvokeAsync("GetCompletedTransactionsSinceWithTimestamp", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp}, this.GetCompletedTransactionsSinceWithTimestampOperationCompleted, userState);
        }
        
        private void OnGetCompletedTransactionsSinceWithTimestampOperationCompleted(object arg) {
            // With GetCompletedTransactionsSinceWithTimestampCompleted null, the completion and any error are discarded.
            if ((this.GetCompletedTransactionsSinceWithTimestampCompleted != null)) {
                // Results carry the status, the new timestamp and the transactions, in that order.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompletedTransactionsSinceWithTimestampCompleted(this, new GetCompletedTransactionsSinceWithTimestampCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetCompletedTransactionsSinceWithTimestamp2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetCompletedTransactionsSinceWithTimestamp2(bool IncludeCompleted, bool AllPending, System.DateTime since, ref System.DateTime timestamp, out STT[] transactions) {
            // The SRST/STT form of the timestamp query, sending the same four arguments.
            object[] results = this.Invoke("GetCompletedTransactionsSinceWithTimestamp2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp});
            // The caller's timestamp is overwritten with the reply's value, as in the ReturnStatus
            // form.
            timestamp = ((System.DateTime)(results[1]));
            // The transactions come back as an STT array at results[2].
            transactions = ((STT[])(results[2]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceWithTimestamp2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp) {
            // Forwards with a null userState. The timestamp is copied in, not updated.
            this.GetCompletedTransactionsSinceWithTimestamp2Async(IncludeCompleted, AllPending, since, timestamp, null);
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceWithTimestamp2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, System.DateTime timestamp, object userState) {
            if ((this.GetCompletedTransactionsSinceWithTimestamp2OperationCompleted == null)) {
                // Created lazily, one per instance.
                this.GetCompletedTransactionsSinceWithTimestamp2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedTransactionsSinceWithTimestamp2OperationCompleted);
            }
            // The argument order matches the blocking form.
            this.InvokeAsync("GetCompletedTransactionsSinceWithTimestamp2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since,
                        timestamp}, this.GetCompletedTransactionsSinceWithTimestamp2OperationCompleted, userState);
        }
        
        private void OnGetCompletedTransactionsSinceWithTimestamp2OperationCompleted(object arg) {
            // With GetCompletedTransactionsSinceWithTimestamp2Completed null, the completion and any error are discarded.
            if ((this.GetCompletedTransactionsSinceWithTimestamp2Completed != null)) {
                // Results here have three entries: status, timestamp and transactions.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompletedTransactionsSinceWithTimestamp2Completed(this, new GetCompletedTransactionsSinceWithTimestamp2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetCompletedTransactionsSince", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetCompletedTransactionsSince(bool IncludeCompleted, bool AllPending, System.DateTime since, out ServerTransaction[] transactions) {
            // Three inputs and one out, so transactions are at results[1].
            object[] results = this.Invoke("GetCompletedTransactionsSince", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since});
            // A missing array reaches the caller as null.
            transactions = ((ServerTransaction[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceAsync(bool IncludeCompleted, bool AllPending, System.DateTime since) {
            // Forwards with a null userState.
            this.GetCompletedTransactionsSinceAsync(IncludeCompleted, AllPending, since, null);
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSinceAsync(bool IncludeCompleted, bool AllPending, System.DateTime since, object userState) {
            if ((this.GetCompletedTransactionsSinceOperationCompleted == null)) {
                // Stored on first use and shared by later calls.
                this.GetCompletedTransactionsSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedTransactionsSinceOperationCompleted);
            }
            // Same three arguments in the same order.
            this.InvokeAsync("GetCompletedTransactionsSince", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since}, this.GetCompletedTransactionsSinceOperationCompleted, userState);
        }
        
        private void OnGetCompletedTransactionsSinceOperationCompleted(object arg) {
            // With GetCompletedTransactionsSinceCompleted null, the completion and any error are discarded.
            if ((this.GetCompletedTransactionsSinceCompleted != null)) {
                // Results hold the status and the transactions.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompletedTransactionsSinceCompleted(this, new GetCompletedTransactionsSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetCompletedTransactionsSince2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetCompletedTransactionsSince2(bool IncludeCompleted, bool AllPending, System.DateTime since, out STT[] transactions) {
            // STT form of GetCompletedTransactionsSince, with no timestamp exchange.
            object[] results = this.Invoke("GetCompletedTransactionsSince2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since});
            // The result array must hold STT[] here; an array of another type makes the cast
            // throw.
            transactions = ((STT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSince2Async(bool IncludeCompleted, bool AllPending, System.DateTime since) {
            // Forwards with a null userState.
            this.GetCompletedTransactionsSince2Async(IncludeCompleted, AllPending, since, null);
        }
        
        /// <remarks/>
        public void GetCompletedTransactionsSince2Async(bool IncludeCompleted, bool AllPending, System.DateTime since, object userState) {
            if ((this.GetCompletedTransactionsSince2OperationCompleted == null)) {
                // One delegate per instance.
                this.GetCompletedTransactionsSince2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCompletedTransactionsSince2OperationCompleted);
            }
            // The completion is routed through OnGetCompletedTransactionsSince2OperationCompleted.
            this.InvokeAsync("GetCompletedTransactionsSince2", new object[] {
                        IncludeCompleted,
                        AllPending,
                        since}, this.GetCompletedTransactionsSince2OperationCompleted, userState);
        }
        
        private void OnGetCompletedTransactionsSince2OperationCompleted(object arg) {
            // With GetCompletedTransactionsSince2Completed null, the completion and any error are discarded.
            if ((this.GetCompletedTransactionsSince2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCompletedTransactionsSince2Completed(this, new GetCompletedTransactionsSince2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetTransactions", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetTransactions(bool IncludeCompleted, out ServerTransaction[] transactions) {
            // Only the IncludeCompleted flag is sent.
            object[] results = this.Invoke("GetTransactions", new object[] {
                        IncludeCompleted});
            // The array at results[1] may be null when the reply has none.
            transactions = ((ServerTransaction[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetTransactionsAsync(bool IncludeCompleted) {
            // Forwards with a null userState.
            this.GetTransactionsAsync(IncludeCompleted, null);
        }
        
        /// <remarks/>
        public void GetTransactionsAsync(bool IncludeCompleted, object userState) {
            if ((this.GetTransactionsOperationCompleted == null)) {
                // Built on first use.
                this.GetTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionsOperationCompleted);
            }
            // Returns immediately, and the reply is raised on GetTransactionsCompleted.
            this.InvokeAsync("GetTransactions", new object[] {
                        IncludeCompleted}, this.GetTransactionsOperationCompleted, userState);
        }
        
        private void OnGetTransactionsOperationCompleted(object arg) {
            // With GetTransactionsCompleted null, the completion and any error are discarded.
            if ((this.GetTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransactionsCompleted(this, new GetTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetTransactions2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetTransactions2(bool IncludeCompleted, out STT[] transactions) {
            // The STT/SRST form of GetTransactions.
            object[] results = this.Invoke("GetTransactions2", new object[] {
                        IncludeCompleted});
            // The cast requires an STT array or null.
            transactions = ((STT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetTransactions2Async(bool IncludeCompleted) {
            this.GetTransactions2Async(IncludeCompleted, null);
        }
        
        /// <remarks/>
        public void GetTransactions2Async(bool IncludeCompleted, object userState) {
            if ((this.GetTransactions2OperationCompleted == null)) {
                // Created lazily and reused.
                this.GetTransactions2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactions2OperationCompleted);
            }
            // Same single argument as the blocking form.
            this.InvokeAsync("GetTransactions2", new object[] {
                        IncludeCompleted}, this.GetTransactions2OperationCompleted, userState);
        }
        
        private void OnGetTransactions2OperationCompleted(object arg) {
            // With GetTransactions2Completed null, the completion and any error are discarded.
            if ((this.GetTransactions2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransactions2Completed(this, new GetTransactions2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllTransactionsForTask", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllTransactionsForTask(uint resourceID, uint taskUniqueID, uint transactionID, out ServerTransaction[] transactions) {
            // Three uint identifiers of the same type. Swapping resourceID and taskUniqueID still
            // compiles but sends a different query.
            object[] results = this.Invoke("GetAllTransactionsForTask", new object[] {
                        resourceID,
                        taskUniqueID,
                        transactionID});
            // The transactions sit at results[1], after the status.
            transactions = ((ServerTransaction[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllTransactionsForTaskAsync(uint resourceID, uint taskUniqueID, uint transactionID) {
            // Forwards with a null userState.
            this.GetAllTransactionsForTaskAsync(resourceID, taskUniqueID, transactionID, null);
        }
        
        /// <remarks/>
        public void GetAllTransactionsForTaskAsync(uint resourceID, uint taskUniqueID, uint transactionID, object userState) {
            if ((this.GetAllTransactionsForTaskOperationCompleted == null)) {
                // One shared delegate per instance for this operation.
                this.GetAllTransactionsForTaskOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllTransactionsForTaskOperationCompleted);
            }
            // The identifier order matches the blocking call.
            this.InvokeAsync("GetAllTransactionsForTask", new object[] {
                        resourceID,
                        taskUniqueID,
                        transactionID}, this.GetAllTransactionsForTaskOperationCompleted, userState);
        }
        
        private void OnGetAllTransactionsForTaskOperationCompleted(object arg) {
            // With GetAllTransactionsForTaskCompleted null, the completion and any error are discarded.
            if ((this.GetAllTransactionsForTaskCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllTransactionsForTaskCompleted(this, new GetAllTransactionsForTaskCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetAllTransactionsForTask2", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetAllTransactionsForTask2(uint resourceID, uint taskUniqueID, uint transactionID, out STT[] transactions) {
            // STT form of GetAllTransactionsForTask, taking the same three identifiers.
            object[] results = this.Invoke("GetAllTransactionsForTask2", new object[] {
                        resourceID,
                        taskUniqueID,
                        transactionID});
            // A null array is returned to the caller as null.
            transactions = ((STT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <remarks/>
        public void GetAllTransactionsForTask2Async(uint resourceID, uint taskUniqueID, uint transactionID) {
            // Forwards with a null userState.
            this.GetAllTransactionsForTask2Async(resourceID, taskUniqueID, transactionID, null);
        }
        
        /// <remarks/>
        public void GetAllTransactionsForTask2Async(uint resourceID, uint taskUniqueID, uint transactionID, object userState) {
            if ((this.GetAllTransactionsForTask2OperationCompleted == null)) {
                // Built once and reused.
                this.GetAllTransactionsForTask2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllTransactionsForTask2OperationCompleted);
            }
            // The completion reaches GetAllTransactionsForTask2Completed.
            this.InvokeAsync("GetAllTransactionsForTask2", new object[] {
                        resourceID,
                        taskUniqueID,
                        transactionID}, this.GetAllTransactionsForTask2OperationCompleted, userState);
        }
        
        private void OnGetAllTransactionsForTask2OperationCompleted(object arg) {
            // With GetAllTransactionsForTask2Completed null, the completion and any error are discarded.
            if ((this.GetAllTransactionsForTask2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllTransactionsForTask2Completed(this, new GetAllTransactionsForTask2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://liveprojectserver.net/GetTransactionNotesSince", RequestNamespace="http://liveprojectserver.net/", ResponseNamespace="http://liveprojectserver.net/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetTransactionNotesSince(uint resource_id, uint unique_task_id, uint transaction_id, System.DateTime since, out ServerTransactionNote[] transactionNotes) {
            // Three identifiers and a cut-off time, sent in this order.
            object[] results = this.Invoke("GetTransactionNotesSince", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id,
                        since});
            // The notes come back at results[1], and the status at results[0].
            transactionNotes = ((ServerTransactionNote[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <remarks/>
        public void GetTransactionNotesSinceAsync(uint resource_id, uint unique_task_id, uint transaction_id, System.DateTime since) {
            // Forwards with a null userState.
            this.GetTransactionNotesSinceAsync(resource_id, unique_task_id, transaction_id, since, null);
        }
        
        /// <remarks/>
        public void GetTransactionNotesSinceAsync(uint resource_id, uint unique_task_id, uint transaction_id, System.DateTime since, object userState) {
            if ((this.GetTransactionNotesSinceOperationCompleted == null)) {
                // Created on first use.
                this.GetTransactionNotesSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionNotesSinceOperationCompleted);
            }
            // The four arguments are in the same order as the blocking call.
            this.InvokeAsync("GetTransactionNotesSince", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id,
                        since}, this.GetTransactionNotesSinceOperationCompleted, userState);
        }
        
        private void OnGetTransactionNotesSinceOperationCompleted(object arg) {
            // With GetTransactionNotesSinceCompleted null, the completion and any error are discarded.
            if ((this.GetTransactionNotesSinceCompleted != null)) {
                // Results hold the status and the notes array.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTransactionNotesSinceCompleted(this, new GetTransactionNotesSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            // Hides the base method with identical behavior. The pending call is found by its
            // userState, so cancelling a single call needs the call to have been started with its
            // own userState object.
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty input returns false without parsing.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // The Uri constructor throws for a non-empty string that is not an absolute URI, so
            // malformed input does not yield false.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}

#pragma warning restore 1591
