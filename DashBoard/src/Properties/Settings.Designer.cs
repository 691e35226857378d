namespace DashBoard.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool WarnAboutUnsavedChangesOnUpdate {
            get {
                return ((bool)(this["WarnAboutUnsavedChangesOnUpdate"]));
            }
            set {
                this["WarnAboutUnsavedChangesOnUpdate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AcceptAllResourceChanges {
            get {
                return ((bool)(this["AcceptAllResourceChanges"]));
            }
            set {
                this["AcceptAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberAcceptAllResourceChanges {
            get {
                return ((bool)(this["RememberAcceptAllResourceChanges"]));
            }
            set {
                this["RememberAcceptAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AcceptAllTaskChanges {
            get {
                return ((bool)(this["AcceptAllTaskChanges"]));
            }
            set {
                this["AcceptAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberAcceptAllTaskChanges {
            get {
                return ((bool)(this["RememberAcceptAllTaskChanges"]));
            }
            set {
                this["RememberAcceptAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RejectAllResourceChanges {
            get {
                return ((bool)(this["RejectAllResourceChanges"]));
            }
            set {
                this["RejectAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberRejectAllResourceChanges {
            get {
                return ((bool)(this["RememberRejectAllResourceChanges"]));
            }
            set {
                this["RememberRejectAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RejectAllTaskChanges {
            get {
                return ((bool)(this["RejectAllTaskChanges"]));
            }
            set {
                this["RejectAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberRejectAllTaskChanges {
            get {
                return ((bool)(this["RememberRejectAllTaskChanges"]));
            }
            set {
                this["RememberRejectAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ClearAllResourceChanges {
            get {
                return ((bool)(this["ClearAllResourceChanges"]));
            }
            set {
                this["ClearAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberClearAllResourceChanges {
            get {
                return ((bool)(this["RememberClearAllResourceChanges"]));
            }
            set {
                this["RememberClearAllResourceChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ClearAllTaskChanges {
            get {
                return ((bool)(this["ClearAllTaskChanges"]));
            }
            set {
                this["ClearAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RememberClearAllTaskChanges {
            get {
                return ((bool)(this["RememberClearAllTaskChanges"]));
            }
            set {
                this["RememberClearAllTaskChanges"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCollaboration {
            get {
                return ((bool)(this["ShowCollaboration"]));
            }
            set {
                this["ShowCollaboration"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowCollaborationSet {
            get {
                return ((bool)(this["ShowCollaborationSet"]));
            }
            set {
                this["ShowCollaborationSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowBugzillaSet {
            get {
                return ((bool)(this["ShowBugzillaSet"]));
            }
            set {
                this["ShowBugzillaSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 128")]
        public global::System.Drawing.Color TaskInProgressColor {
            get {
                return ((global::System.Drawing.Color)(this["TaskInProgressColor"]));
            }
            set {
                this["TaskInProgressColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 128")]
        public global::System.Drawing.Color TaskInProgressColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["TaskInProgressColorDefault"]));
            }
            set {
                this["TaskInProgressColorDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectSelectionDialogLocalProjects {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectSelectionDialogLocalProjects"]));
            }
            set {
                this["ProjectSelectionDialogLocalProjects"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectPortfolio {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectPortfolio"]));
            }
            set {
                this["ProjectPortfolio"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PremiumFeatureGrandfatherFlag {
            get {
                return ((bool)(this["PremiumFeatureGrandfatherFlag"]));
            }
            set {
                this["PremiumFeatureGrandfatherFlag"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFilterActivatedMessage {
            get {
                return ((bool)(this["ShowFilterActivatedMessage"]));
            }
            set {
                this["ShowFilterActivatedMessage"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ContinuePersonalUseWebSiteLaunched {
            get {
                return ((bool)(this["ContinuePersonalUseWebSiteLaunched"]));
            }
            set {
                this["ContinuePersonalUseWebSiteLaunched"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.viewer-vendor.example/NoticeToFreeViewerUsers.aspx")]
        public string ContinuePersonalUseURL {
            get {
                return ((string)(this["ContinuePersonalUseURL"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool HasRegistered {
            get {
                return ((bool)(this["HasRegistered"]));
            }
            set {
                this["HasRegistered"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSubprojectNotFoundWarning {
            get {
                return ((bool)(this["ShowSubprojectNotFoundWarning"]));
            }
            set {
                this["ShowSubprojectNotFoundWarning"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowOnlyChangedAssignments {
            get {
                return ((bool)(this["ShowOnlyChangedAssignments"]));
            }
            set {
                this["ShowOnlyChangedAssignments"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowAssignmentSheet {
            get {
                return ((bool)(this["ShowAssignmentSheet"]));
            }
            set {
                this["ShowAssignmentSheet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CacheOfflineTransactions {
            get {
                return ((bool)(this["CacheOfflineTransactions"]));
            }
            set {
                this["CacheOfflineTransactions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CacheOfflineTransactionsPrompt {
            get {
                return ((bool)(this["CacheOfflineTransactionsPrompt"]));
            }
            set {
                this["CacheOfflineTransactionsPrompt"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TurboProjectLicenseActivated {
            get {
                return ((bool)(this["TurboProjectLicenseActivated"]));
            }
            set {
                this["TurboProjectLicenseActivated"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseLiveProjectTaskResourceColors {
            get {
                return ((bool)(this["UseLiveProjectTaskResourceColors"]));
            }
            set {
                this["UseLiveProjectTaskResourceColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool InitialPremiumTrialDialogShown {
            get {
                return ((bool)(this["InitialPremiumTrialDialogShown"]));
            }
            set {
                this["InitialPremiumTrialDialogShown"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AddedResourceNameGroup {
            get {
                return ((bool)(this["AddedResourceNameGroup"]));
            }
            set {
                this["AddedResourceNameGroup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastInstalledVersion {
            get {
                return ((string)(this["LastInstalledVersion"]));
            }
            set {
                this["LastInstalledVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PremiumViewerEvaluationLicense {
            get {
                return ((bool)(this["PremiumViewerEvaluationLicense"]));
            }
            set {
                this["PremiumViewerEvaluationLicense"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowProjectTitleInAdditionToFilename {
            get {
                return ((bool)(this["ShowProjectTitleInAdditionToFilename"]));
            }
            set {
                this["ShowProjectTitleInAdditionToFilename"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int UpgradePromptStyle {
            get {
                return ((int)(this["UpgradePromptStyle"]));
            }
            set {
                this["UpgradePromptStyle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int UpgradePromptSizingStyle {
            get {
                return ((int)(this["UpgradePromptSizingStyle"]));
            }
            set {
                this["UpgradePromptSizingStyle"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool BasicViewer {
            get {
                return ((bool)(this["BasicViewer"]));
            }
            set {
                this["BasicViewer"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SimplifiedLookAndFeel {
            get {
                return ((bool)(this["SimplifiedLookAndFeel"]));
            }
            set {
                this["SimplifiedLookAndFeel"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool LimitNumberOfTasksForFree {
            get {
                return ((bool)(this["LimitNumberOfTasksForFree"]));
            }
            set {
                this["LimitNumberOfTasksForFree"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int FreeProjectViewerTaskLimit {
            get {
                return ((int)(this["FreeProjectViewerTaskLimit"]));
            }
            set {
                this["FreeProjectViewerTaskLimit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList RecentlyOpenedProjects {
            get {
                return ((global::System.Collections.ArrayList)(this["RecentlyOpenedProjects"]));
            }
            set {
                this["RecentlyOpenedProjects"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int RestoreXProjectsDuringStartup {
            get {
                return ((int)(this["RestoreXProjectsDuringStartup"]));
            }
            set {
                this["RestoreXProjectsDuringStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RestoreOnlyXProjectsDuringStartup {
            get {
                return ((bool)(this["RestoreOnlyXProjectsDuringStartup"]));
            }
            set {
                this["RestoreOnlyXProjectsDuringStartup"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RestoreOnlyXProjectsDuringStartupSet {
            get {
                return ((bool)(this["RestoreOnlyXProjectsDuringStartupSet"]));
            }
            set {
                this["RestoreOnlyXProjectsDuringStartupSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DefaultToUserDefinedColumns {
            get {
                return ((bool)(this["DefaultToUserDefinedColumns"]));
            }
            set {
                this["DefaultToUserDefinedColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AskUserToDefaultToUserDefinedColumns {
            get {
                return ((bool)(this["AskUserToDefaultToUserDefinedColumns"]));
            }
            set {
                this["AskUserToDefaultToUserDefinedColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TasksLimited {
            get {
                return ((bool)(this["TasksLimited"]));
            }
            set {
                this["TasksLimited"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool XmlFillInEmptyTaskName {
            get {
                return ((bool)(this["XmlFillInEmptyTaskName"]));
            }
            set {
                this["XmlFillInEmptyTaskName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string XmlEmptyTaskName {
            get {
                return ((string)(this["XmlEmptyTaskName"]));
            }
            set {
                this["XmlEmptyTaskName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProxyAutomaticallyDetect {
            get {
                return ((bool)(this["ProxyAutomaticallyDetect"]));
            }
            set {
                this["ProxyAutomaticallyDetect"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyUrl {
            get {
                return ((string)(this["ProxyUrl"]));
            }
            set {
                this["ProxyUrl"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ProxyBypassLocal {
            get {
                return ((bool)(this["ProxyBypassLocal"]));
            }
            set {
                this["ProxyBypassLocal"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public int ProxyPort {
            get {
                return ((int)(this["ProxyPort"]));
            }
            set {
                this["ProxyPort"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProxyUseDefaultCredentials {
            get {
                return ((bool)(this["ProxyUseDefaultCredentials"]));
            }
            set {
                this["ProxyUseDefaultCredentials"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyUsername {
            get {
                return ((string)(this["ProxyUsername"]));
            }
            set {
                this["ProxyUsername"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyPassword {
            get {
                return ((string)(this["ProxyPassword"]));
            }
            set {
                this["ProxyPassword"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ProxyDomain {
            get {
                return ((string)(this["ProxyDomain"]));
            }
            set {
                this["ProxyDomain"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowProjectStatusBarByDefault {
            get {
                return ((bool)(this["ShowProjectStatusBarByDefault"]));
            }
            set {
                this["ShowProjectStatusBarByDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowResourcePoolOnlyAssignments {
            get {
                return ((bool)(this["ShowResourcePoolOnlyAssignments"]));
            }
            set {
                this["ShowResourcePoolOnlyAssignments"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 220, 220")]
        public global::System.Drawing.Color BugzillaReopenedColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaReopenedColor"]));
            }
            set {
                this["BugzillaReopenedColor"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 220, 220")]
        public global::System.Drawing.Color BugzillaReopenedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaReopenedColorDefault"]));
            }
            set {
                this["BugzillaReopenedColorDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LoginOnStartupSet {
            get {
                return ((bool)(this["LoginOnStartupSet"]));
            }
            set {
                this["LoginOnStartupSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoPublishAfterUpdate {
            get {
                return ((bool)(this["AutoPublishAfterUpdate"]));
            }
            set {
                this["AutoPublishAfterUpdate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MovedOverviewChart {
            get {
                return ((bool)(this["MovedOverviewChart"]));
            }
            set {
                this["MovedOverviewChart"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSharePoint {
            get {
                return ((bool)(this["ShowSharePoint"]));
            }
            set {
                this["ShowSharePoint"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowProjectPortfolio {
            get {
                return ((bool)(this["ShowProjectPortfolio"]));
            }
            set {
                this["ShowProjectPortfolio"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowProjectDashboard {
            get {
                return ((bool)(this["ShowProjectDashboard"]));
            }
            set {
                this["ShowProjectDashboard"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200")]
        public int SharePointExplorerSplitterDistance {
            get {
                return ((int)(this["SharePointExplorerSplitterDistance"]));
            }
            set {
                this["SharePointExplorerSplitterDistance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("36000000")]
        public int SharePointDataUpdateTime {
            get {
                return ((int)(this["SharePointDataUpdateTime"]));
            }
            set {
                this["SharePointDataUpdateTime"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowProjectPortfolioSet {
            get {
                return ((bool)(this["ShowProjectPortfolioSet"]));
            }
            set {
                this["ShowProjectPortfolioSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowSharePointSet {
            get {
                return ((bool)(this["ShowSharePointSet"]));
            }
            set {
                this["ShowSharePointSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowProjectDashboardSet {
            get {
                return ((bool)(this["ShowProjectDashboardSet"]));
            }
            set {
                this["ShowProjectDashboardSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TaskTimephasedData")]
        public string ExcelTaskTimephasedDataSheetName {
            get {
                return ((string)(this["ExcelTaskTimephasedDataSheetName"]));
            }
            set {
                this["ExcelTaskTimephasedDataSheetName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TaskTimephasedRange")]
        public string ExcelTaskTimephasedDataRangeName {
            get {
                return ((string)(this["ExcelTaskTimephasedDataRangeName"]));
            }
            set {
                this["ExcelTaskTimephasedDataRangeName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ResourceTimephasedData")]
        public string ExcelResourceTimephasedDataSheetName {
            get {
                return ((string)(this["ExcelResourceTimephasedDataSheetName"]));
            }
            set {
                this["ExcelResourceTimephasedDataSheetName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ResourceTimephasedRange")]
        public string ExcelResourceTimephasedDataRangeName {
            get {
                return ((string)(this["ExcelResourceTimephasedDataRangeName"]));
            }
            set {
                this["ExcelResourceTimephasedDataRangeName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportTasksTimephased {
            get {
                return ((bool)(this["ExcelExportTasksTimephased"]));
            }
            set {
                this["ExcelExportTasksTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportResourcesTimephased {
            get {
                return ((bool)(this["ExcelExportResourcesTimephased"]));
            }
            set {
                this["ExcelExportResourcesTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportTaskAssignmentsTimephased {
            get {
                return ((bool)(this["ExcelExportTaskAssignmentsTimephased"]));
            }
            set {
                this["ExcelExportTaskAssignmentsTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportSummaryTasksTimephased {
            get {
                return ((bool)(this["ExcelExportSummaryTasksTimephased"]));
            }
            set {
                this["ExcelExportSummaryTasksTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportNonSummaryTasksTimephased {
            get {
                return ((bool)(this["ExcelExportNonSummaryTasksTimephased"]));
            }
            set {
                this["ExcelExportNonSummaryTasksTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime ExcelExportTaskTimephasedFrom {
            get {
                return ((global::System.DateTime)(this["ExcelExportTaskTimephasedFrom"]));
            }
            set {
                this["ExcelExportTaskTimephasedFrom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime ExcelExportTaskTimephasedTo {
            get {
                return ((global::System.DateTime)(this["ExcelExportTaskTimephasedTo"]));
            }
            set {
                this["ExcelExportTaskTimephasedTo"] = value;
            }
        }
    }
}
