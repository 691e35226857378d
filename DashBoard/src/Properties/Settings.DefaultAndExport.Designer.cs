namespace DashBoard.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportTaskTPSelectedDates {
            get {
                return ((bool)(this["ExcelExportTaskTPSelectedDates"]));
            }
            set {
                this["ExcelExportTaskTPSelectedDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportTaskTPEntireProject {
            get {
                return ((bool)(this["ExcelExportTaskTPEntireProject"]));
            }
            set {
                this["ExcelExportTaskTPEntireProject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcelExportTaskTPTimescaleFormatting {
            get {
                return ((string)(this["ExcelExportTaskTPTimescaleFormatting"]));
            }
            set {
                this["ExcelExportTaskTPTimescaleFormatting"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ExcelExportTaskTPTimescaleZoom {
            get {
                return ((int)(this["ExcelExportTaskTPTimescaleZoom"]));
            }
            set {
                this["ExcelExportTaskTPTimescaleZoom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ExcelExportTaskTPTimescaleZoomUnits {
            get {
                return ((int)(this["ExcelExportTaskTPTimescaleZoomUnits"]));
            }
            set {
                this["ExcelExportTaskTPTimescaleZoomUnits"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ProjectUpdaterDialogSplitterDistance {
            get {
                return ((int)(this["ProjectUpdaterDialogSplitterDistance"]));
            }
            set {
                this["ProjectUpdaterDialogSplitterDistance"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string OriginalSourceOfLiveProject {
            get {
                return ((string)(this["OriginalSourceOfLiveProject"]));
            }
            set {
                this["OriginalSourceOfLiveProject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CurrentSourceOfLiveProject {
            get {
                return ((string)(this["CurrentSourceOfLiveProject"]));
            }
            set {
                this["CurrentSourceOfLiveProject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Size ProjectUpdaterDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["ProjectUpdaterDialogSize"]));
            }
            set {
                this["ProjectUpdaterDialogSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Drawing.Point ProjectUpdaterDialogLocation {
            get {
                return ((global::System.Drawing.Point)(this["ProjectUpdaterDialogLocation"]));
            }
            set {
                this["ProjectUpdaterDialogLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Windows.Forms.FormWindowState ProjectUpdaterDialogWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["ProjectUpdaterDialogWindowState"]));
            }
            set {
                this["ProjectUpdaterDialogWindowState"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowUndoDeleteNotice {
            get {
                return ((bool)(this["ShowUndoDeleteNotice"]));
            }
            set {
                this["ShowUndoDeleteNotice"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AutoAcceptNonChangedSuggestions {
            get {
                return ((bool)(this["AutoAcceptNonChangedSuggestions"]));
            }
            set {
                this["AutoAcceptNonChangedSuggestions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime ExcelExportResourceTPTimephasedFrom {
            get {
                return ((global::System.DateTime)(this["ExcelExportResourceTPTimephasedFrom"]));
            }
            set {
                this["ExcelExportResourceTPTimephasedFrom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.DateTime ExcelExportResourceTPTimephasedTo {
            get {
                return ((global::System.DateTime)(this["ExcelExportResourceTPTimephasedTo"]));
            }
            set {
                this["ExcelExportResourceTPTimephasedTo"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportResourceTPSelectedDates {
            get {
                return ((bool)(this["ExcelExportResourceTPSelectedDates"]));
            }
            set {
                this["ExcelExportResourceTPSelectedDates"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportResourceTPEntireProject {
            get {
                return ((bool)(this["ExcelExportResourceTPEntireProject"]));
            }
            set {
                this["ExcelExportResourceTPEntireProject"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcelExportResourceTPTimescaleFormatting {
            get {
                return ((string)(this["ExcelExportResourceTPTimescaleFormatting"]));
            }
            set {
                this["ExcelExportResourceTPTimescaleFormatting"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-1")]
        public int ExcelExportResourceTPTimescaleZoom {
            get {
                return ((int)(this["ExcelExportResourceTPTimescaleZoom"]));
            }
            set {
                this["ExcelExportResourceTPTimescaleZoom"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ExcelExportResourceTPTimescaleZoomUnits {
            get {
                return ((int)(this["ExcelExportResourceTPTimescaleZoomUnits"]));
            }
            set {
                this["ExcelExportResourceTPTimescaleZoomUnits"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportResourceAssignmentsTimephased {
            get {
                return ((bool)(this["ExcelExportResourceAssignmentsTimephased"]));
            }
            set {
                this["ExcelExportResourceAssignmentsTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportAutoFit {
            get {
                return ((bool)(this["ExcelExportAutoFit"]));
            }
            set {
                this["ExcelExportAutoFit"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportNoColors {
            get {
                return ((bool)(this["ExcelExportNoColors"]));
            }
            set {
                this["ExcelExportNoColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportLPColors {
            get {
                return ((bool)(this["ExcelExportLPColors"]));
            }
            set {
                this["ExcelExportLPColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportCustomColors {
            get {
                return ((bool)(this["ExcelExportCustomColors"]));
            }
            set {
                this["ExcelExportCustomColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ExcelExportCustomColorRules {
            get {
                return ((global::System.Collections.ArrayList)(this["ExcelExportCustomColorRules"]));
            }
            set {
                this["ExcelExportCustomColorRules"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IRAutoAcceptChangesByDefault {
            get {
                return ((bool)(this["IRAutoAcceptChangesByDefault"]));
            }
            set {
                this["IRAutoAcceptChangesByDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Entry")]
        public string IRTaskTable {
            get {
                return ((string)(this["IRTaskTable"]));
            }
            set {
                this["IRTaskTable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Entry")]
        public string IRResourceTable {
            get {
                return ((string)(this["IRResourceTable"]));
            }
            set {
                this["IRResourceTable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Entry")]
        public string IRTaskUsageTable {
            get {
                return ((string)(this["IRTaskUsageTable"]));
            }
            set {
                this["IRTaskUsageTable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gantt Chart")]
        public string IRTaskView {
            get {
                return ((string)(this["IRTaskView"]));
            }
            set {
                this["IRTaskView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Resource Sheet")]
        public string IRResourceView {
            get {
                return ((string)(this["IRResourceView"]));
            }
            set {
                this["IRResourceView"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IRAddMissingFieldsToTable {
            get {
                return ((bool)(this["IRAddMissingFieldsToTable"]));
            }
            set {
                this["IRAddMissingFieldsToTable"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelResourceTimephasedExportViewerColumns {
            get {
                return ((bool)(this["ExcelResourceTimephasedExportViewerColumns"]));
            }
            set {
                this["ExcelResourceTimephasedExportViewerColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelTaskTimephasedExportViewerColumns {
            get {
                return ((bool)(this["ExcelTaskTimephasedExportViewerColumns"]));
            }
            set {
                this["ExcelTaskTimephasedExportViewerColumns"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseFIPS {
            get {
                return ((bool)(this["UseFIPS"]));
            }
            set {
                this["UseFIPS"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectOverviewChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectOverviewChartDefaultSettings"]));
            }
            set {
                this["ProjectOverviewChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectCostChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectCostChartDefaultSettings"]));
            }
            set {
                this["ProjectCostChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectCostLoadTimelineChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectCostLoadTimelineChartDefaultSettings"]));
            }
            set {
                this["ProjectCostLoadTimelineChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectDurationChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectDurationChartDefaultSettings"]));
            }
            set {
                this["ProjectDurationChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectMilestoneProgressChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectMilestoneProgressChartDefaultSettings"]));
            }
            set {
                this["ProjectMilestoneProgressChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectProgressChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectProgressChartDefaultSettings"]));
            }
            set {
                this["ProjectProgressChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectTasksOpenClosedChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectTasksOpenClosedChartDefaultSettings"]));
            }
            set {
                this["ProjectTasksOpenClosedChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectResourceStatusChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectResourceStatusChartDefaultSettings"]));
            }
            set {
                this["ProjectResourceStatusChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectTaskStatusChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectTaskStatusChartDefaultSettings"]));
            }
            set {
                this["ProjectTaskStatusChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectWorkChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectWorkChartDefaultSettings"]));
            }
            set {
                this["ProjectWorkChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectWorkLoadTimelineChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectWorkLoadTimelineChartDefaultSettings"]));
            }
            set {
                this["ProjectWorkLoadTimelineChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ProjectWorkTimelineChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectWorkTimelineChartDefaultSettings"]));
            }
            set {
                this["ProjectWorkTimelineChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ResourcesChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ResourcesChartDefaultSettings"]));
            }
            set {
                this["ResourcesChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ResourceWorkLoadTimelineChartDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["ResourceWorkLoadTimelineChartDefaultSettings"]));
            }
            set {
                this["ResourceWorkLoadTimelineChartDefaultSettings"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowProjectOverviewChartMaxTasksExceeded {
            get {
                return ((bool)(this["ShowProjectOverviewChartMaxTasksExceeded"]));
            }
            set {
                this["ShowProjectOverviewChartMaxTasksExceeded"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public int MaxProjectOverviewTasks {
            get {
                return ((int)(this["MaxProjectOverviewTasks"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IRAutoAcceptTPChangesByDefault {
            get {
                return ((bool)(this["IRAutoAcceptTPChangesByDefault"]));
            }
            set {
                this["IRAutoAcceptTPChangesByDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList CustomerTabCustomColors {
            get {
                return ((global::System.Collections.ArrayList)(this["CustomerTabCustomColors"]));
            }
            set {
                this["CustomerTabCustomColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CustomerTabInheritDefaultColors {
            get {
                return ((bool)(this["CustomerTabInheritDefaultColors"]));
            }
            set {
                this["CustomerTabInheritDefaultColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ExcelExportNumberOfEmptyRows {
            get {
                return ((int)(this["ExcelExportNumberOfEmptyRows"]));
            }
            set {
                this["ExcelExportNumberOfEmptyRows"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCurrentValueForAcceptedSuggestions {
            get {
                return ((bool)(this["ShowCurrentValueForAcceptedSuggestions"]));
            }
            set {
                this["ShowCurrentValueForAcceptedSuggestions"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportNormalTasksTimephased {
            get {
                return ((bool)(this["ExcelExportNormalTasksTimephased"]));
            }
            set {
                this["ExcelExportNormalTasksTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportNormalResourcesTimephased {
            get {
                return ((bool)(this["ExcelExportNormalResourcesTimephased"]));
            }
            set {
                this["ExcelExportNormalResourcesTimephased"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PublishProjectAfterUpdate {
            get {
                return ((bool)(this["PublishProjectAfterUpdate"]));
            }
            set {
                this["PublishProjectAfterUpdate"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Financial Analysis")]
        public string CustomerViewName {
            get {
                return ((string)(this["CustomerViewName"]));
            }
            set {
                this["CustomerViewName"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CustomerViewEnabled {
            get {
                return ((bool)(this["CustomerViewEnabled"]));
            }
            set {
                this["CustomerViewEnabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoLoginSet {
            get {
                return ((bool)(this["AutoLoginSet"]));
            }
            set {
                this["AutoLoginSet"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30")]
        public int MaxProjectsToSelect {
            get {
                return ((int)(this["MaxProjectsToSelect"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("120000")]
        public int ProjectLoadingWarningTimeout {
            get {
                return ((int)(this["ProjectLoadingWarningTimeout"]));
            }
            set {
                this["ProjectLoadingWarningTimeout"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList CustomColors {
            get {
                return ((global::System.Collections.ArrayList)(this["CustomColors"]));
            }
            set {
                this["CustomColors"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int OverviewChartNotesTruncatedLength {
            get {
                return ((int)(this["OverviewChartNotesTruncatedLength"]));
            }
            set {
                this["OverviewChartNotesTruncatedLength"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int OverviewChartMaxNotesWidth {
            get {
                return ((int)(this["OverviewChartMaxNotesWidth"]));
            }
            set {
                this["OverviewChartMaxNotesWidth"] = value;
            }
        }
    }
}
