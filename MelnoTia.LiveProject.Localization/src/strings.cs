/*
 * Gives the rest of the program typed, static access to the localized strings of one embedded
 * resource set. A single ResourceManager is built on first use and kept in a static field, and
 * every string property calls GetString on it with its own key and the shared culture field.
 * Because that culture is static, setting Culture changes the language that every later property
 * read returns, on every thread, until it is set again. No string is cached here, so each read
 * does a fresh lookup through the manager, which keeps the resource sets it has loaded.
 */
namespace MelnoTia.LiveProject.Localization {
    /// <summary>
    /// Under Just My Code debugging, stepping into one of these property reads skips the members of
    /// this class and continues in the caller.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    public class strings {
        
        /// <summary>
        /// Holds the one shared manager once the ResourceManager getter has built it. It stays null
        /// until the first read of that property or of any string property, because every string
        /// getter goes through that getter.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Culture passed to every GetString call. It starts as null, and while it is null the
        /// manager uses the calling thread's CurrentUICulture, so different threads can see
        /// different languages. Once it is set, it overrides that choice for all threads.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal and empty. All members are static, so an instance holds no
        /// state, and code outside this assembly cannot create one. The attribute silences the
        /// analysis warning about a member that is never called.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings() {
        }
        
        /// <summary>
        /// Marked Advanced, so editors that honour EditorBrowsable hide it from default completion
        /// lists, but it stays public and callable. A caller that needs a key with no property
        /// here, or a non-string resource, can use this manager directly.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Lazy creation on first read. The check and the assignment are not locked, so two
                // threads arriving together may each build a manager. The later assignment is
                // kept, and both managers read the same embedded resources, so either one returns
                // the same text.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // .resources entry in this assembly. If the names differ, construction still
                    // succeeds, but the first GetString throws MissingManifestResourceException
                    // because no neutral resource set is found. Resources for specific cultures
                    // are looked for in satellite assemblies tied to this same assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelnoTia.LiveProject.Localization.strings", typeof(strings).Assembly);
                    // Building into a local first means the field is only ever seen as null or as
                    // a fully constructed manager.
                    resourceMan = temp;
                }
                // Every string getter relies on this returning a manager. A bad base name is not
                // detected here, so the failure shows up only at the first lookup.
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Setting this changes the language for all later reads across the process. Strings that
        /// callers have already read and kept hold the text they had. Example: with Culture set to
        /// fr-CA, a lookup tries the fr-CA resources, then fr, then the neutral resources in this
        /// assembly, and returns the first match. Setting it back to null returns to the per-thread
        /// CurrentUICulture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns the stored value, which is null until something sets it. Null here means
                // "use each thread's UI culture", not the invariant culture.
                return resourceCulture;
            }
            set {
                // No check is made. The given CultureInfo object is stored as it is and used from
                // the next lookup on.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Like every property below, this reads from the manager using a key string equal to the
        /// property name and the culture in resourceCulture. GetString returns null when no culture
        /// along the fallback chain has the key. It throws InvalidOperationException if the entry
        /// is not a string. Keys match case-sensitively unless IgnoreCase is turned on for the
        /// manager.
        /// </summary>
        public static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Button captions follow. Each key literal must stay identical to its resource entry,
        /// spelling included. Changing only the literal compiles fine, and the property then
        /// returns null at run time.
        /// </summary>
        public static string buttonAccount {
            get {
                return ResourceManager.GetString("buttonAccount", resourceCulture);
            }
        }

        public static string buttonAdd {
            get {
                return ResourceManager.GetString("buttonAdd", resourceCulture);
            }
        }
        
        public static string buttonBuyLincense {
            get {
                return ResourceManager.GetString("buttonBuyLincense", resourceCulture);
            }
        }
        
        public static string buttonCancel {
            get {
                return ResourceManager.GetString("buttonCancel", resourceCulture);
            }
        }
        
        public static string buttonClose {
            get {
                return ResourceManager.GetString("buttonClose", resourceCulture);
            }
        }
        
        public static string buttonConfigure {
            get {
                return ResourceManager.GetString("buttonConfigure", resourceCulture);
            }
        }
        
        public static string buttonConfigureServer {
            get {
                return ResourceManager.GetString("buttonConfigureServer", resourceCulture);
            }
        }
        
        public static string buttonDelete {
            get {
                return ResourceManager.GetString("buttonDelete", resourceCulture);
            }
        }
        
        public static string buttonEdit {
            get {
                return ResourceManager.GetString("buttonEdit", resourceCulture);
            }
        }
        
        public static string buttonExit {
            get {
                return ResourceManager.GetString("buttonExit", resourceCulture);
            }
        }
        
        public static string buttonMinimize {
            get {
                return ResourceManager.GetString("buttonMinimize", resourceCulture);
            }
        }
        
        public static string buttonNo {
            get {
                return ResourceManager.GetString("buttonNo", resourceCulture);
            }
        }
        
        public static string buttonOK {
            get {
                return ResourceManager.GetString("buttonOK", resourceCulture);
            }
        }
        
        public static string buttonSignUp {
            get {
                return ResourceManager.GetString("buttonSignUp", resourceCulture);
            }
        }
        
        /// <summary>
        /// buttonSkipLoginFree and buttonSkipLoginPremium are separate keys that resolve
        /// independently. One can be translated for a culture while the other falls back to the
        /// neutral text.
        /// </summary>
        public static string buttonSkipLoginFree {
            get {
                return ResourceManager.GetString("buttonSkipLoginFree", resourceCulture);
            }
        }
        
        public static string buttonSkipLoginPremium {
            get {
                return ResourceManager.GetString("buttonSkipLoginPremium", resourceCulture);
            }
        }
        
        public static string buttonYes {
            get {
                return ResourceManager.GetString("buttonYes", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error strings start here. Whether any of them contain format placeholders depends on the
        /// stored values, not on this code. A caller passing one to string.Format must match
        /// whatever placeholders the stored text holds.
        /// </summary>
        public static string errorAdminPasswordNotProvidedForSecureFile {
            get {
                return ResourceManager.GetString("errorAdminPasswordNotProvidedForSecureFile", resourceCulture);
            }
        }

        public static string errorAlreadyLoggedIn {
            get {
                return ResourceManager.GetString("errorAlreadyLoggedIn", resourceCulture);
            }
        }
        
        public static string errorAuthenticationFailed {
            get {
                return ResourceManager.GetString("errorAuthenticationFailed", resourceCulture);
            }
        }
        
        public static string errorCause {
            get {
                return ResourceManager.GetString("errorCause", resourceCulture);
            }
        }
        
        public static string errorConnectionFailed {
            get {
                return ResourceManager.GetString("errorConnectionFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// If an entry is missing for the active culture but present in the neutral set, the
        /// neutral text comes back rather than null. Null appears only when no level of the
        /// fallback chain has the key.
        /// </summary>
        public static string errorDownloadFailedDueToException {
            get {
                return ResourceManager.GetString("errorDownloadFailedDueToException", resourceCulture);
            }
        }
        
        public static string errorFailedToPublishDueToException {
            get {
                return ResourceManager.GetString("errorFailedToPublishDueToException", resourceCulture);
            }
        }
        
        public static string errorFailedToPublishFileAlreadyPublished {
            get {
                return ResourceManager.GetString("errorFailedToPublishFileAlreadyPublished", resourceCulture);
            }
        }
        
        public static string errorFailedToPublishFileDoesntExist {
            get {
                return ResourceManager.GetString("errorFailedToPublishFileDoesntExist", resourceCulture);
            }
        }
        
        public static string errorFailedToUpdateSecureFile {
            get {
                return ResourceManager.GetString("errorFailedToUpdateSecureFile", resourceCulture);
            }
        }
        
        public static string errorFileTransferCancelled {
            get {
                return ResourceManager.GetString("errorFileTransferCancelled", resourceCulture);
            }
        }
        
        public static string errorFileTransferFailed {
            get {
                return ResourceManager.GetString("errorFileTransferFailed", resourceCulture);
            }
        }
        
        /// <summary>
        /// The errorHeader keys are looked up exactly like the other error strings. Nothing here
        /// ties a header to a body text, so callers choose the pairing.
        /// </summary>
        public static string errorHeaderAlreadyLoggedIn {
            get {
                return ResourceManager.GetString("errorHeaderAlreadyLoggedIn", resourceCulture);
            }
        }
        
        public static string errorHeaderLiveProjectError {
            get {
                return ResourceManager.GetString("errorHeaderLiveProjectError", resourceCulture);
            }
        }
        
        public static string errorHeaderVersioningNotEnabled {
            get {
                return ResourceManager.GetString("errorHeaderVersioningNotEnabled", resourceCulture);
            }
        }
        
        public static string errorNetworkError {
            get {
                return ResourceManager.GetString("errorNetworkError", resourceCulture);
            }
        }
        
        public static string errorPublishingCancelled {
            get {
                return ResourceManager.GetString("errorPublishingCancelled", resourceCulture);
            }
        }
        
        public static string errorPublishingFailedTryAgain {
            get {
                return ResourceManager.GetString("errorPublishingFailedTryAgain", resourceCulture);
            }
        }
        
        public static string errorSecureFileNotFound {
            get {
                return ResourceManager.GetString("errorSecureFileNotFound", resourceCulture);
            }
        }
        
        public static string errorUnableToLoadSecureFile {
            get {
                return ResourceManager.GetString("errorUnableToLoadSecureFile", resourceCulture);
            }
        }

        public static string errorUnableToStartDueToFragmentedMemory {
            get {
                return ResourceManager.GetString("errorUnableToStartDueToFragmentedMemory", resourceCulture);
            }
        }
        
        public static string errorVersioningNotEnabled {
            get {
                return ResourceManager.GetString("errorVersioningNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        /// errorViewerNoLongerValid_v1 and errorViewerNoLongerValid_v2 are independent entries with
        /// distinct keys. Reading one never falls back to the other.
        /// </summary>
        public static string errorViewerNoLongerValid_v1 {
            get {
                return ResourceManager.GetString("errorViewerNoLongerValid_v1", resourceCulture);
            }
        }
        
        public static string errorViewerNoLongerValid_v2 {
            get {
                return ResourceManager.GetString("errorViewerNoLongerValid_v2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Exception message strings use the active culture like every other string here. An
        /// exception built from them carries text in whatever language Culture or CurrentUICulture
        /// selects at the moment it is created.
        /// </summary>
        public static string exceptionMessageConnectionToServerFailed {
            get {
                return ResourceManager.GetString("exceptionMessageConnectionToServerFailed", resourceCulture);
            }
        }
        
        public static string exceptionMessageConnectionToServerFailedWithError {
            get {
                return ResourceManager.GetString("exceptionMessageConnectionToServerFailedWithError", resourceCulture);
            }
        }
        
        public static string exceptionMessageInvalidCredentials {
            get {
                return ResourceManager.GetString("exceptionMessageInvalidCredentials", resourceCulture);
            }
        }
        
        public static string exceptionMessageTimestampOutOfSyncWithServer {
            get {
                return ResourceManager.GetString("exceptionMessageTimestampOutOfSyncWithServer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message strings follow. A lookup happens on every read, so a caller that reads one again
        /// after a Culture change gets the new language without reloading anything.
        /// </summary>
        public static string messageAccountLoginAuthenticationFailed {
            get {
                return ResourceManager.GetString("messageAccountLoginAuthenticationFailed", resourceCulture);
            }
        }
        
        public static string messageAccountLoginContinueOffline {
            get {
                return ResourceManager.GetString("messageAccountLoginContinueOffline", resourceCulture);
            }
        }

        public static string messageAccountLoginNotRequired {
            get {
                return ResourceManager.GetString("messageAccountLoginNotRequired", resourceCulture);
            }
        }
        
        public static string messageAccountLoginNotRequiredActivateNow {
            get {
                return ResourceManager.GetString("messageAccountLoginNotRequiredActivateNow", resourceCulture);
            }
        }
        
        public static string messageBugzillaFilterWarning {
            get {
                return ResourceManager.GetString("messageBugzillaFilterWarning", resourceCulture);
            }
        }
        
        public static string messageConfigurationErrorInstructDeletion {
            get {
                return ResourceManager.GetString("messageConfigurationErrorInstructDeletion", resourceCulture);
            }
        }
        
        public static string messageConfigurationErrorSettingsReset {
            get {
                return ResourceManager.GetString("messageConfigurationErrorSettingsReset", resourceCulture);
            }
        }
        
        public static string messageConfigurationErrorSettingsRestored {
            get {
                return ResourceManager.GetString("messageConfigurationErrorSettingsRestored", resourceCulture);
            }
        }
        
        /// <summary>
        /// These getters return only the stored text. Any progress or state a message refers to is
        /// handled by the caller.
        /// </summary>
        public static string messageDownloadingBugs {
            get {
                return ResourceManager.GetString("messageDownloadingBugs", resourceCulture);
            }
        }
        
        public static string messageErrorReadingLicenseFile {
            get {
                return ResourceManager.GetString("messageErrorReadingLicenseFile", resourceCulture);
            }
        }
        
        public static string messageErrorReadingLicenseSettings {
            get {
                return ResourceManager.GetString("messageErrorReadingLicenseSettings", resourceCulture);
            }
        }
        
        public static string messageErrorReadingLicenseSettingsException {
            get {
                return ResourceManager.GetString("messageErrorReadingLicenseSettingsException", resourceCulture);
            }
        }
        
        public static string messageFailedToLoadAssemblies {
            get {
                return ResourceManager.GetString("messageFailedToLoadAssemblies", resourceCulture);
            }
        }
        
        public static string messageFilterWasActivated {
            get {
                return ResourceManager.GetString("messageFilterWasActivated", resourceCulture);
            }
        }
        
        public static string messageInformationApplicationAlreadyActive {
            get {
                return ResourceManager.GetString("messageInformationApplicationAlreadyActive", resourceCulture);
            }
        }
        
        public static string messageLoadingBugs {
            get {
                return ResourceManager.GetString("messageLoadingBugs", resourceCulture);
            }
        }
        
        public static string messageNoParentFolderSelected {
            get {
                return ResourceManager.GetString("messageNoParentFolderSelected", resourceCulture);
            }
        }
        
        public static string messagePasswordResetInvalidAnswer {
            get {
                return ResourceManager.GetString("messagePasswordResetInvalidAnswer", resourceCulture);
            }
        }
        
        public static string messagePasswordResetSuccess {
            get {
                return ResourceManager.GetString("messagePasswordResetSuccess", resourceCulture);
            }
        }
        
        public static string messagePleaseEnterYourEmailAndPassword {
            get {
                return ResourceManager.GetString("messagePleaseEnterYourEmailAndPassword", resourceCulture);
            }
        }
        
        public static string messageQuestionAddFileToTheServer {
            get {
                return ResourceManager.GetString("messageQuestionAddFileToTheServer", resourceCulture);
            }
        }
        
        public static string messageQuestionCloseAllBugzillaViewers {
            get {
                return ResourceManager.GetString("messageQuestionCloseAllBugzillaViewers", resourceCulture);
            }
        }
        
        public static string messageQuestionCloseAllProjectViewers {
            get {
                return ResourceManager.GetString("messageQuestionCloseAllProjectViewers", resourceCulture);
            }
        }
        
        public static string messageQuestionCloseAllViewers {
            get {
                return ResourceManager.GetString("messageQuestionCloseAllViewers", resourceCulture);
            }
        }
        
        public static string messageQuestionContinueToLogout {
            get {
                return ResourceManager.GetString("messageQuestionContinueToLogout", resourceCulture);
            }
        }
        
        public static string messageQuestionExitOrMinimizeToKeepRunningInBackground {
            get {
                return ResourceManager.GetString("messageQuestionExitOrMinimizeToKeepRunningInBackground", resourceCulture);
            }
        }
        
        public static string messageQuestionNoMoreSuggestionsSaveProject {
            get {
                return ResourceManager.GetString("messageQuestionNoMoreSuggestionsSaveProject", resourceCulture);
            }
        }
        
        public static string messageQuestionSwitchToFileOnTheServer {
            get {
                return ResourceManager.GetString("messageQuestionSwitchToFileOnTheServer", resourceCulture);
            }
        }
        
        public static string messageRevertToPreviouslyViewedBugs {
            get {
                return ResourceManager.GetString("messageRevertToPreviouslyViewedBugs", resourceCulture);
            }
        }
        
        public static string messageSkipLoginAndUseFree {
            get {
                return ResourceManager.GetString("messageSkipLoginAndUseFree", resourceCulture);
            }
        }
        
        public static string messageSkipLoginAndUsePremium {
            get {
                return ResourceManager.GetString("messageSkipLoginAndUsePremium", resourceCulture);
            }
        }
        
        public static string messageSubscriptionExpired {
            get {
                return ResourceManager.GetString("messageSubscriptionExpired", resourceCulture);
            }
        }
        
        public static string messageSuggestionsSentAndPendingManagerApproval {
            get {
                return ResourceManager.GetString("messageSuggestionsSentAndPendingManagerApproval", resourceCulture);
            }
        }
        
        public static string messageSuggestionsSentAndPendingYourApproval {
            get {
                return ResourceManager.GetString("messageSuggestionsSentAndPendingYourApproval", resourceCulture);
            }
        }
        
        public static string messageTeamAndCollaborationOnly {
            get {
                return ResourceManager.GetString("messageTeamAndCollaborationOnly", resourceCulture);
            }
        }
        
        public static string messageUndoDeleteInstructions {
            get {
                return ResourceManager.GetString("messageUndoDeleteInstructions", resourceCulture);
            }
        }
        
        public static string messageViewerWillBeMinimized {
            get {
                return ResourceManager.GetString("messageViewerWillBeMinimized", resourceCulture);
            }
        }
        
        public static string messageWarningFailedToSwitchToProjectView {
            get {
                return ResourceManager.GetString("messageWarningFailedToSwitchToProjectView", resourceCulture);
            }
        }
        
        public static string messageWarningMaxProjectOverviewTasksExceeded {
            get {
                return ResourceManager.GetString("messageWarningMaxProjectOverviewTasksExceeded", resourceCulture);
            }
        }
        
        public static string messageWarningNoResourceNotFoundRetry {
            get {
                return ResourceManager.GetString("messageWarningNoResourceNotFoundRetry", resourceCulture);
            }
        }
        
        public static string messageWarningNoTaskNotFoundRetry {
            get {
                return ResourceManager.GetString("messageWarningNoTaskNotFoundRetry", resourceCulture);
            }
        }
        
        public static string messageYourViewersAppearOdd {
            get {
                return ResourceManager.GetString("messageYourViewersAppearOdd", resourceCulture);
            }
        }
        
        /// <summary>
        /// The noun entries are plain keys like the rest. No plural or grammatical form is chosen
        /// here, only the stored text for the active culture.
        /// </summary>
        public static string nounEmail {
            get {
                return ResourceManager.GetString("nounEmail", resourceCulture);
            }
        }
        
        public static string nounLogin {
            get {
                return ResourceManager.GetString("nounLogin", resourceCulture);
            }
        }
        
        public static string nounPassword {
            get {
                return ResourceManager.GetString("nounPassword", resourceCulture);
            }
        }
        
        /// <summary>
        /// Question strings follow. As with every getter, a missing entry yields null:
        /// string.Format throws ArgumentNullException for a null format, while string concatenation
        /// treats null as empty.
        /// </summary>
        public static string questionAcceptAllResourceSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionAcceptAllResourceSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionAcceptAllTaskSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionAcceptAllTaskSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionAlwaysAutoPublishAfterUpdates {
            get {
                return ResourceManager.GetString("questionAlwaysAutoPublishAfterUpdates", resourceCulture);
            }
        }
        
        public static string questionAreYouSure {
            get {
                return ResourceManager.GetString("questionAreYouSure", resourceCulture);
            }
        }
        
        public static string questionAutoLogin {
            get {
                return ResourceManager.GetString("questionAutoLogin", resourceCulture);
            }
        }
        
        public static string questionClearAllResourceSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionClearAllResourceSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionClearAllTaskSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionClearAllTaskSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionCommentNotSentSendNow {
            get {
                return ResourceManager.GetString("questionCommentNotSentSendNow", resourceCulture);
            }
        }
        
        public static string questionDontShowThisAgain {
            get {
                return ResourceManager.GetString("questionDontShowThisAgain", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has a lower-case letter right after "question". Matching is case-sensitive by
        /// default, so the resource entry must use exactly that casing.
        /// </summary>
        public static string questionforgotPassword {
            get {
                return ResourceManager.GetString("questionforgotPassword", resourceCulture);
            }
        }
        
        public static string questionProjectFileUpdatedPublishFileOnServer {
            get {
                return ResourceManager.GetString("questionProjectFileUpdatedPublishFileOnServer", resourceCulture);
            }
        }
        
        public static string questionRejectAllResourceSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionRejectAllResourceSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionRejectAllTaskSuggestionsAsWell {
            get {
                return ResourceManager.GetString("questionRejectAllTaskSuggestionsAsWell", resourceCulture);
            }
        }
        
        public static string questionRemember {
            get {
                return ResourceManager.GetString("questionRemember", resourceCulture);
            }
        }
        
        public static string questionSendingSuggestionFailedRetryLater {
            get {
                return ResourceManager.GetString("questionSendingSuggestionFailedRetryLater", resourceCulture);
            }
        }
        
        public static string questionWishToLaunchUrl {
            get {
                return ResourceManager.GetString("questionWishToLaunchUrl", resourceCulture);
            }
        }
        
        public static string questionWishToSwitchUsingUserDefinedColumnsByDefaultInAllProjects {
            get {
                return ResourceManager.GetString("questionWishToSwitchUsingUserDefinedColumnsByDefaultInAllProjects", resourceCulture);
            }
        }
        
        /// <summary>
        /// The verb entries end the list and use the same manager and culture as all the properties
        /// above.
        /// </summary>
        public static string verbCancelled {
            get {
                return ResourceManager.GetString("verbCancelled", resourceCulture);
            }
        }
        
        public static string verbDone {
            get {
                return ResourceManager.GetString("verbDone", resourceCulture);
            }
        }
        
        public static string verbFailed {
            get {
                return ResourceManager.GetString("verbFailed", resourceCulture);
            }
        }
        
        public static string verbLogin {
            get {
                return ResourceManager.GetString("verbLogin", resourceCulture);
            }
        }
        
        public static string verbValue {
            get {
                return ResourceManager.GetString("verbValue", resourceCulture);
            }
        }
        
        /// <summary>
        /// Last property. Each new string needs a resource entry plus a getter of this same shape,
        /// with the key literal equal to the entry name, or reads of it return null.
        /// </summary>
        public static string verbWarning {
            get {
                return ResourceManager.GetString("verbWarning", resourceCulture);
            }
        }
    }
}
