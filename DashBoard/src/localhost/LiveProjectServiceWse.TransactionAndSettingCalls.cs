/*
 * Client-side SOAP calls to a remote service that reads and records transaction notes, adds
 * transactions with or without a note, applies bulk transaction actions, and reads the server
 * clock and settings. Each operation has three parts: a blocking method that calls Invoke and
 * unpacks its object[] reply; a pair of ...Async overloads that start InvokeAsync with a callback
 * delegate built on first use; and a private On...OperationCompleted handler that turns the
 * InvokeCompletedEventArgs into a typed event. Most operations come in two forms: a plain one
 * using ReturnStatus, ServerTransaction, ServerTransactionNote or ServerSettings, and a ...2 form
 * under its own SOAP action using SRST, STT, STNT or SST. Each async path keeps its callback
 * delegate in a field of the class and reuses it on later calls.
 */
namespace DashBoard.localhost {
    
    
    public partial class LiveProjectServiceWse : Microsoft.Web.Services3.WebServicesClientProtocol {

        /// <summary>
        /// Sends the GetResourceTransactionNotesSince request with the SOAP action and namespaces
        /// given in the attribute. Literal use with Wrapped style means the four arguments travel
        /// as child elements of one element named after the operation. Their element names come
        /// from the C# parameter names, so renaming a parameter changes the message the server
        /// receives. The method returns the ReturnStatus from the reply and hands the notes back
        /// through the out parameter.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetResourceTransactionNotesSince", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetResourceTransactionNotesSince(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since, out ServerTransactionNote[] transactionNotes) {
            // Invoke finds the operation's serialization metadata by this string, so it has to
            // match the C# method name. It serializes the array in order against the method's
            // parameters and blocks until the reply arrives. It throws instead of returning when
            // the transport fails or the server answers with a SOAP fault.
            object[] results = this.Invoke("GetResourceTransactionNotesSince", new object[] {
                        resource_id,
                        unique_resource_id,
                        transaction_id,
                        since});
            // The reply array holds the return value first and then each out or ref value in
            // signature order, so results[0] is the status and results[1] the notes. If Invoke
            // threw, neither line runs and transactionNotes is never set by this method.
            transactionNotes = ((ServerTransactionNote[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request with a null userState. Several such calls may be outstanding at
        /// once, but their completions can then only be told apart by their results.
        /// </summary>
        public void GetResourceTransactionNotesSinceAsync(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since) {
            this.GetResourceTransactionNotesSinceAsync(resource_id, unique_resource_id, transaction_id, since, null);
        }
        
        /// <summary>
        /// Starts the request in the background and returns at once; the outcome arrives only
        /// through the GetResourceTransactionNotesSinceCompleted event. A non-null userState comes
        /// back in the event arguments and also identifies the pending call to the base class,
        /// which rejects a second outstanding call that uses the same state object.
        /// </summary>
        public void GetResourceTransactionNotesSinceAsync(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since, object userState) {
            // The callback delegate is built on the first async call and kept in the field, so
            // later calls reuse one instance instead of allocating a new one each time.
            if ((this.GetResourceTransactionNotesSinceOperationCompleted == null)) {
                this.GetResourceTransactionNotesSinceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceTransactionNotesSinceOperationCompleted);
            }
            // The arguments go in the same order as in the blocking call. InvokeAsync posts the
            // callback through the synchronization context that is current when this method runs,
            // so a call started on a UI thread completes on that thread.
            this.InvokeAsync("GetResourceTransactionNotesSince", new object[] {
                        resource_id,
                        unique_resource_id,
                        transaction_id,
                        since}, this.GetResourceTransactionNotesSinceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the background call finishes, whether it succeeded, failed or was cancelled.
        /// The base class passes an InvokeCompletedEventArgs, whose raw result array, error, cancel
        /// flag and user state are copied into the typed event arguments. With no handler attached,
        /// the outcome, including any error, is dropped without notice.
        /// </summary>
        private void OnGetResourceTransactionNotesSinceOperationCompleted(object arg) {
            if ((this.GetResourceTransactionNotesSinceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceTransactionNotesSinceCompleted(this, new GetResourceTransactionNotesSinceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same query as GetResourceTransactionNotesSince, sent under its own SOAP action and
        /// element name, with the status typed as SRST and the notes as an STNT array. Choosing one
        /// form or the other decides which server operation is called and which reply types come
        /// back.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetResourceTransactionNotesSince2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetResourceTransactionNotesSince2(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since, out STNT[] transactionNotes) {
            // This string must stay in step with the method name, because Invoke finds the SOAP
            // action above by this name.
            object[] results = this.Invoke("GetResourceTransactionNotesSince2", new object[] {
                        resource_id,
                        unique_resource_id,
                        transaction_id,
                        since});
            // Unpacked in the same layout as the first form: notes at index 1, status at index 0.
            transactionNotes = ((STNT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState on to the five-argument overload.
        /// </summary>
        public void GetResourceTransactionNotesSince2Async(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since) {
            this.GetResourceTransactionNotesSince2Async(resource_id, unique_resource_id, transaction_id, since, null);
        }
        
        /// <summary>
        /// Works like the first form's async start but completes through
        /// GetResourceTransactionNotesSince2Completed and its own callback field, so handlers on
        /// one form's event never receive results of the other.
        /// </summary>
        public void GetResourceTransactionNotesSince2Async(uint resource_id, uint unique_resource_id, uint transaction_id, System.DateTime since, object userState) {
            if ((this.GetResourceTransactionNotesSince2OperationCompleted == null)) {
                this.GetResourceTransactionNotesSince2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceTransactionNotesSince2OperationCompleted);
            }
            this.InvokeAsync("GetResourceTransactionNotesSince2", new object[] {
                        resource_id,
                        unique_resource_id,
                        transaction_id,
                        since}, this.GetResourceTransactionNotesSince2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetResourceTransactionNotesSince2Completed with the raw results; as in the other
        /// handlers, nothing happens when no subscriber is attached.
        /// </summary>
        private void OnGetResourceTransactionNotesSince2OperationCompleted(object arg) {
            if ((this.GetResourceTransactionNotesSince2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceTransactionNotesSince2Completed(this, new GetResourceTransactionNotesSince2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads the notes of one transaction without a time filter. The second argument is named
        /// unique_task_id here, not unique_resource_id as in the ...Since operations. Because
        /// wrapped literal messages use parameter names as element names, the two operations send
        /// differently named elements for that value.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetResourceTransactionNotes", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetResourceTransactionNotes(uint resource_id, uint unique_task_id, uint transaction_id, out ServerTransactionNote[] transactionNotes) {
            // Three arguments in signature order; adding, removing or reordering items without
            // matching the method's parameters breaks the serialized request.
            object[] results = this.Invoke("GetResourceTransactionNotes", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id});
            // Same reply layout as the ...Since call: notes at index 1, status at index 0.
            transactionNotes = ((ServerTransactionNote[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetResourceTransactionNotesAsync(uint resource_id, uint unique_task_id, uint transaction_id) {
            this.GetResourceTransactionNotesAsync(resource_id, unique_task_id, transaction_id, null);
        }
        
        /// <summary>
        /// Starts the unfiltered notes query in the background; the result comes through
        /// GetResourceTransactionNotesCompleted, and userState follows the same uniqueness rule as
        /// the other async starts.
        /// </summary>
        public void GetResourceTransactionNotesAsync(uint resource_id, uint unique_task_id, uint transaction_id, object userState) {
            if ((this.GetResourceTransactionNotesOperationCompleted == null)) {
                this.GetResourceTransactionNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceTransactionNotesOperationCompleted);
            }
            this.InvokeAsync("GetResourceTransactionNotes", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id}, this.GetResourceTransactionNotesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the base-class result for GetResourceTransactionNotesCompleted subscribers,
        /// carrying Error and Cancelled along so handlers can check them before reading results.
        /// </summary>
        private void OnGetResourceTransactionNotesOperationCompleted(object arg) {
            if ((this.GetResourceTransactionNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceTransactionNotesCompleted(this, new GetResourceTransactionNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRST/STNT form of GetResourceTransactionNotes, with the same unique_task_id name for its
        /// second argument.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetResourceTransactionNotes2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetResourceTransactionNotes2(uint resource_id, uint unique_task_id, uint transaction_id, out STNT[] transactionNotes) {
            object[] results = this.Invoke("GetResourceTransactionNotes2", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id});
            // STNT array at index 1, SRST at index 0.
            transactionNotes = ((STNT[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void GetResourceTransactionNotes2Async(uint resource_id, uint unique_task_id, uint transaction_id) {
            this.GetResourceTransactionNotes2Async(resource_id, unique_task_id, transaction_id, null);
        }
        
        /// <summary>
        /// Uses its own callback field, so completions from this form and the plain form never
        /// cross.
        /// </summary>
        public void GetResourceTransactionNotes2Async(uint resource_id, uint unique_task_id, uint transaction_id, object userState) {
            if ((this.GetResourceTransactionNotes2OperationCompleted == null)) {
                this.GetResourceTransactionNotes2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetResourceTransactionNotes2OperationCompleted);
            }
            this.InvokeAsync("GetResourceTransactionNotes2", new object[] {
                        resource_id,
                        unique_task_id,
                        transaction_id}, this.GetResourceTransactionNotes2OperationCompleted, userState);
        }
        
        private void OnGetResourceTransactionNotes2OperationCompleted(object arg) {
            if ((this.GetResourceTransactionNotes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetResourceTransactionNotes2Completed(this, new GetResourceTransactionNotes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one ServerTransaction. Because the parameter is ref, the caller's variable is then
        /// overwritten with the transaction deserialized from the reply. Other references to the
        /// instance that was sent do not see any values the server filled in.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddProjectTransaction", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddProjectTransaction(ref ServerTransaction transaction) {
            object[] results = this.Invoke("AddProjectTransaction", new object[] {
                        transaction});
            // results[1] is the returned transaction and results[0] the status. The assignment
            // happens only if Invoke returned, so after an exception the caller's variable still
            // points at the original object.
            transaction = ((ServerTransaction)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void AddProjectTransactionAsync(ServerTransaction transaction) {
            this.AddProjectTransactionAsync(transaction, null);
        }
        
        /// <summary>
        /// The async form takes the transaction by value, so the server's copy is available only
        /// from the completion event's results, not from the object passed in.
        /// </summary>
        public void AddProjectTransactionAsync(ServerTransaction transaction, object userState) {
            if ((this.AddProjectTransactionOperationCompleted == null)) {
                this.AddProjectTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddProjectTransactionOperationCompleted);
            }
            this.InvokeAsync("AddProjectTransaction", new object[] {
                        transaction}, this.AddProjectTransactionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddProjectTransactionCompleted; a subscriber needing the server's copy of the
        /// transaction reads it from the wrapped results.
        /// </summary>
        private void OnAddProjectTransactionOperationCompleted(object arg) {
            if ((this.AddProjectTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddProjectTransactionCompleted(this, new AddProjectTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SRST/STT form of AddProjectTransaction under its own SOAP action. The ref parameter is
        /// replaced from the reply in the same way.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddProjectTransaction2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST AddProjectTransaction2(ref STT transaction) {
            object[] results = this.Invoke("AddProjectTransaction2", new object[] {
                        transaction});
            // The STT returned by the server replaces the caller's variable; the status is at
            // index 0.
            transaction = ((STT)(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void AddProjectTransaction2Async(STT transaction) {
            this.AddProjectTransaction2Async(transaction, null);
        }
        
        /// <summary>
        /// By-value STT; the updated copy comes back only through AddProjectTransaction2Completed.
        /// </summary>
        public void AddProjectTransaction2Async(STT transaction, object userState) {
            if ((this.AddProjectTransaction2OperationCompleted == null)) {
                this.AddProjectTransaction2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddProjectTransaction2OperationCompleted);
            }
            this.InvokeAsync("AddProjectTransaction2", new object[] {
                        transaction}, this.AddProjectTransaction2OperationCompleted, userState);
        }
        
        private void OnAddProjectTransaction2OperationCompleted(object arg) {
            if ((this.AddProjectTransaction2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddProjectTransaction2Completed(this, new AddProjectTransaction2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a transaction and a note in one request and replaces both caller variables with
        /// the copies from the reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddProjectTransactionAndNote", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddProjectTransactionAndNote(ref ServerTransaction transaction, ref ServerTransactionNote transactionNote) {
            // Argument order here must follow the signature: transaction first, then note.
            object[] results = this.Invoke("AddProjectTransactionAndNote", new object[] {
                        transaction,
                        transactionNote});
            // Ref values come back after the return value in parameter order: the transaction at
            // index 1 and the note at index 2. Both assignments are skipped if Invoke throws,
            // leaving both caller variables unchanged.
            transaction = ((ServerTransaction)(results[1]));
            transactionNote = ((ServerTransactionNote)(results[2]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void AddProjectTransactionAndNoteAsync(ServerTransaction transaction, ServerTransactionNote transactionNote) {
            this.AddProjectTransactionAndNoteAsync(transaction, transactionNote, null);
        }
        
        /// <summary>
        /// Both objects go by value here; the server's copies arrive only through
        /// AddProjectTransactionAndNoteCompleted.
        /// </summary>
        public void AddProjectTransactionAndNoteAsync(ServerTransaction transaction, ServerTransactionNote transactionNote, object userState) {
            if ((this.AddProjectTransactionAndNoteOperationCompleted == null)) {
                this.AddProjectTransactionAndNoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddProjectTransactionAndNoteOperationCompleted);
            }
            this.InvokeAsync("AddProjectTransactionAndNote", new object[] {
                        transaction,
                        transactionNote}, this.AddProjectTransactionAndNoteOperationCompleted, userState);
        }
        
        private void OnAddProjectTransactionAndNoteOperationCompleted(object arg) {
            if ((this.AddProjectTransactionAndNoteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddProjectTransactionAndNoteCompleted(this, new AddProjectTransactionAndNoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// STT/STNT form of AddProjectTransactionAndNote, returning SRST and replacing both ref
        /// arguments from the reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddProjectTransactionAndNote2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST AddProjectTransactionAndNote2(ref STT transaction, ref STNT transactionNote) {
            object[] results = this.Invoke("AddProjectTransactionAndNote2", new object[] {
                        transaction,
                        transactionNote});
            // Same layout as the plain form: transaction at index 1, note at index 2, status at
            // index 0.
            transaction = ((STT)(results[1]));
            transactionNote = ((STNT)(results[2]));
            return ((SRST)(results[0]));
        }
        
        public void AddProjectTransactionAndNote2Async(STT transaction, STNT transactionNote) {
            this.AddProjectTransactionAndNote2Async(transaction, transactionNote, null);
        }
        
        /// <summary>
        /// Both objects are sent by value; results come only through
        /// AddProjectTransactionAndNote2Completed.
        /// </summary>
        public void AddProjectTransactionAndNote2Async(STT transaction, STNT transactionNote, object userState) {
            if ((this.AddProjectTransactionAndNote2OperationCompleted == null)) {
                this.AddProjectTransactionAndNote2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddProjectTransactionAndNote2OperationCompleted);
            }
            this.InvokeAsync("AddProjectTransactionAndNote2", new object[] {
                        transaction,
                        transactionNote}, this.AddProjectTransactionAndNote2OperationCompleted, userState);
        }
        
        private void OnAddProjectTransactionAndNote2OperationCompleted(object arg) {
            if ((this.AddProjectTransactionAndNote2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddProjectTransactionAndNote2Completed(this, new AddProjectTransactionAndNote2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a single note; the caller's note variable is replaced by the copy from the reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddTransactionNote", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus AddTransactionNote(ref ServerTransactionNote transactionNote) {
            object[] results = this.Invoke("AddTransactionNote", new object[] {
                        transactionNote});
            // Note at index 1, status at index 0; if Invoke throws, the caller keeps the original
            // note object.
            transactionNote = ((ServerTransactionNote)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void AddTransactionNoteAsync(ServerTransactionNote transactionNote) {
            this.AddTransactionNoteAsync(transactionNote, null);
        }
        
        /// <summary>
        /// By-value note; read the server's copy from AddTransactionNoteCompleted.
        /// </summary>
        public void AddTransactionNoteAsync(ServerTransactionNote transactionNote, object userState) {
            if ((this.AddTransactionNoteOperationCompleted == null)) {
                this.AddTransactionNoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddTransactionNoteOperationCompleted);
            }
            this.InvokeAsync("AddTransactionNote", new object[] {
                        transactionNote}, this.AddTransactionNoteOperationCompleted, userState);
        }
        
        private void OnAddTransactionNoteOperationCompleted(object arg) {
            if ((this.AddTransactionNoteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddTransactionNoteCompleted(this, new AddTransactionNoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// STNT form of AddTransactionNote, under its own SOAP action and returning SRST.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/AddTransactionNote2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST AddTransactionNote2(ref STNT transactionNote) {
            object[] results = this.Invoke("AddTransactionNote2", new object[] {
                        transactionNote});
            transactionNote = ((STNT)(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void AddTransactionNote2Async(STNT transactionNote) {
            this.AddTransactionNote2Async(transactionNote, null);
        }
        
        /// <summary>
        /// Completes through AddTransactionNote2Completed and its own callback field.
        /// </summary>
        public void AddTransactionNote2Async(STNT transactionNote, object userState) {
            if ((this.AddTransactionNote2OperationCompleted == null)) {
                this.AddTransactionNote2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddTransactionNote2OperationCompleted);
            }
            this.InvokeAsync("AddTransactionNote2", new object[] {
                        transactionNote}, this.AddTransactionNote2OperationCompleted, userState);
        }
        
        private void OnAddTransactionNote2OperationCompleted(object arg) {
            if ((this.AddTransactionNote2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddTransactionNote2Completed(this, new AddTransactionNote2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the whole array of notes in one request. There is no out or ref parameter, so the
        /// reply carries only the status and any values the server sets on the notes are not
        /// returned to the caller.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/UpdateTransactionNotes", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus UpdateTransactionNotes(ServerTransactionNote[] transactionNotes) {
            object[] results = this.Invoke("UpdateTransactionNotes", new object[] {
                        transactionNotes});
            // Only index 0 is read, because the operation declares no out or ref parameters.
            return ((ReturnStatus)(results[0]));
        }
        
        public void UpdateTransactionNotesAsync(ServerTransactionNote[] transactionNotes) {
            this.UpdateTransactionNotesAsync(transactionNotes, null);
        }
        
        /// <summary>
        /// The array reference is handed to InvokeAsync and serialized when the request is built,
        /// so changing the array while the call is still pending is best avoided.
        /// </summary>
        public void UpdateTransactionNotesAsync(ServerTransactionNote[] transactionNotes, object userState) {
            if ((this.UpdateTransactionNotesOperationCompleted == null)) {
                this.UpdateTransactionNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTransactionNotesOperationCompleted);
            }
            this.InvokeAsync("UpdateTransactionNotes", new object[] {
                        transactionNotes}, this.UpdateTransactionNotesOperationCompleted, userState);
        }
        
        private void OnUpdateTransactionNotesOperationCompleted(object arg) {
            if ((this.UpdateTransactionNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateTransactionNotesCompleted(this, new UpdateTransactionNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Passes an array of ServerTransaction objects in one call and returns only the status;
        /// the array is sent as it is and is not updated from the reply.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/ActionOnTransactions", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus ActionOnTransactions(ServerTransaction[] transactions) {
            object[] results = this.Invoke("ActionOnTransactions", new object[] {
                        transactions});
            // Status only, at index 0.
            return ((ReturnStatus)(results[0]));
        }
        
        public void ActionOnTransactionsAsync(ServerTransaction[] transactions) {
            this.ActionOnTransactionsAsync(transactions, null);
        }
        
        public void ActionOnTransactionsAsync(ServerTransaction[] transactions, object userState) {
            if ((this.ActionOnTransactionsOperationCompleted == null)) {
                this.ActionOnTransactionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionOnTransactionsOperationCompleted);
            }
            this.InvokeAsync("ActionOnTransactions", new object[] {
                        transactions}, this.ActionOnTransactionsOperationCompleted, userState);
        }
        
        private void OnActionOnTransactionsOperationCompleted(object arg) {
            if ((this.ActionOnTransactionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionOnTransactionsCompleted(this, new ActionOnTransactionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// STT-array form of ActionOnTransactions, returning SRST under its own SOAP action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/ActionOnTransactions2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST ActionOnTransactions2(STT[] transactions) {
            object[] results = this.Invoke("ActionOnTransactions2", new object[] {
                        transactions});
            return ((SRST)(results[0]));
        }
        
        public void ActionOnTransactions2Async(STT[] transactions) {
            this.ActionOnTransactions2Async(transactions, null);
        }
        
        /// <summary>
        /// Completes through ActionOnTransactions2Completed.
        /// </summary>
        public void ActionOnTransactions2Async(STT[] transactions, object userState) {
            if ((this.ActionOnTransactions2OperationCompleted == null)) {
                this.ActionOnTransactions2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnActionOnTransactions2OperationCompleted);
            }
            this.InvokeAsync("ActionOnTransactions2", new object[] {
                        transactions}, this.ActionOnTransactions2OperationCompleted, userState);
        }
        
        private void OnActionOnTransactions2OperationCompleted(object arg) {
            if ((this.ActionOnTransactions2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActionOnTransactions2Completed(this, new ActionOnTransactions2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no arguments and reports the server's clock through the out parameter alongside
        /// the status.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetServerTime", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetServerTime(out System.DateTime serverTime) {
            // Invoke still needs an argument array when the operation has no parameters, so an
            // empty one is passed.
            object[] results = this.Invoke("GetServerTime", new object[0]);
            // The clock value follows the status at index 1, in the same way as the out parameters
            // of the other operations.
            serverTime = ((System.DateTime)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetServerTimeAsync() {
            this.GetServerTimeAsync(null);
        }
        
        /// <summary>
        /// With nothing to send, only userState varies between calls; reusing a non-null one while
        /// a previous call is pending is rejected by the base class.
        /// </summary>
        public void GetServerTimeAsync(object userState) {
            if ((this.GetServerTimeOperationCompleted == null)) {
                this.GetServerTimeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetServerTimeOperationCompleted);
            }
            // Empty argument array again; completion is reported through GetServerTimeCompleted.
            this.InvokeAsync("GetServerTime", new object[0], this.GetServerTimeOperationCompleted, userState);
        }
        
        private void OnGetServerTimeOperationCompleted(object arg) {
            if ((this.GetServerTimeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetServerTimeCompleted(this, new GetServerTimeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches settings without a resource filter and returns them as a ServerSettings array
        /// through the out parameter.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetAllSettings", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetAllSettings(out ServerSettings[] settings) {
            object[] results = this.Invoke("GetAllSettings", new object[0]);
            // Settings array at index 1, status at index 0.
            settings = ((ServerSettings[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetAllSettingsAsync() {
            this.GetAllSettingsAsync(null);
        }
        
        public void GetAllSettingsAsync(object userState) {
            if ((this.GetAllSettingsOperationCompleted == null)) {
                this.GetAllSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetAllSettingsOperationCompleted);
            }
            this.InvokeAsync("GetAllSettings", new object[0], this.GetAllSettingsOperationCompleted, userState);
        }
        
        private void OnGetAllSettingsOperationCompleted(object arg) {
            if ((this.GetAllSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetAllSettingsCompleted(this, new GetAllSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches the settings for one resource id, sent as the element named resourceId.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetSettingsByResource", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetSettingsByResource(uint resourceId, out ServerSettings[] settings) {
            object[] results = this.Invoke("GetSettingsByResource", new object[] {
                        resourceId});
            // Same two-slot reply as GetAllSettings: settings array at index 1, status at index 0.
            settings = ((ServerSettings[])(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetSettingsByResourceAsync(uint resourceId) {
            this.GetSettingsByResourceAsync(resourceId, null);
        }
        
        public void GetSettingsByResourceAsync(uint resourceId, object userState) {
            if ((this.GetSettingsByResourceOperationCompleted == null)) {
                this.GetSettingsByResourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResourceOperationCompleted);
            }
            this.InvokeAsync("GetSettingsByResource", new object[] {
                        resourceId}, this.GetSettingsByResourceOperationCompleted, userState);
        }
        
        private void OnGetSettingsByResourceOperationCompleted(object arg) {
            if ((this.GetSettingsByResourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSettingsByResourceCompleted(this, new GetSettingsByResourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// SST-array form of GetSettingsByResource, returning SRST under its own SOAP action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetSettingsByResource2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetSettingsByResource2(uint resourceId, out SST[] settings) {
            object[] results = this.Invoke("GetSettingsByResource2", new object[] {
                        resourceId});
            settings = ((SST[])(results[1]));
            return ((SRST)(results[0]));
        }
        
        public void GetSettingsByResource2Async(uint resourceId) {
            this.GetSettingsByResource2Async(resourceId, null);
        }
        
        /// <summary>
        /// Completes through GetSettingsByResource2Completed and its own callback field.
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
        /// Fetches one settings record for a resource and a settings type. The type is a
        /// SETTINGS_TYPES enum, which the serializer writes as an enumeration value, whereas the
        /// ...2 form sends a plain int.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetSettingsByResourceAndType", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ReturnStatus GetSettingsByResourceAndType(uint resourceId, SETTINGS_TYPES type, out ServerSettings settings) {
            object[] results = this.Invoke("GetSettingsByResourceAndType", new object[] {
                        resourceId,
                        type});
            // A single ServerSettings object, not an array, sits at index 1.
            settings = ((ServerSettings)(results[1]));
            return ((ReturnStatus)(results[0]));
        }
        
        public void GetSettingsByResourceAndTypeAsync(uint resourceId, SETTINGS_TYPES type) {
            this.GetSettingsByResourceAndTypeAsync(resourceId, type, null);
        }
        
        /// <summary>
        /// Both arguments go in signature order; the enum is serialized the same way as in the
        /// blocking call.
        /// </summary>
        public void GetSettingsByResourceAndTypeAsync(uint resourceId, SETTINGS_TYPES type, object userState) {
            if ((this.GetSettingsByResourceAndTypeOperationCompleted == null)) {
                this.GetSettingsByResourceAndTypeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsByResourceAndTypeOperationCompleted);
            }
            this.InvokeAsync("GetSettingsByResourceAndType", new object[] {
                        resourceId,
                        type}, this.GetSettingsByResourceAndTypeOperationCompleted, userState);
        }
        
        private void OnGetSettingsByResourceAndTypeOperationCompleted(object arg) {
            if ((this.GetSettingsByResourceAndTypeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSettingsByResourceAndTypeCompleted(this, new GetSettingsByResourceAndTypeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same lookup under its own SOAP action, taking the type as an int and returning SST. Any
        /// int can be passed here, since nothing in this method checks it against the enum.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tasksync.example/GetSettingsByResourceAndType2", RequestNamespace="http://tasksync.example/", ResponseNamespace="http://tasksync.example/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SRST GetSettingsByResourceAndType2(uint resourceId, int type, out SST settings) {
            object[] results = this.Invoke("GetSettingsByResourceAndType2", new object[] {
                        resourceId,
                        type});
            // One SST at index 1 and SRST at index 0.
            settings = ((SST)(results[1]));
            return ((SRST)(results[0]));
        }
        
        /// <summary>
        /// Starts the lookup without a user state by handing null to the three-argument overload.
        /// </summary>
        public void GetSettingsByResourceAndType2Async(uint resourceId, int type) {
            this.GetSettingsByResourceAndType2Async(resourceId, type, null);
        }
    }
}
