// Settings the program reads that neither Settings.Designer.cs nor Settings.DefaultAndExport.Designer.cs declares.
// Each type is the one its callers imply; each default is a plain starting value. Addresses are
// settings so that they can be pointed at another machine, this one included.
namespace DashBoard.Properties {
    
    
    internal sealed partial class Settings {
        // Mono writes a value still at its default as empty, and reads an empty string back at
        // the next start. Setting each such value to itself makes it written as it is.
        public override void Save() {
            // Runs over every loaded value before the base save, so any value still at its default
            // is written out explicitly.
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                // Reading PropertyValue yields the default already converted from its attribute
                // text, so the reassignment stores that same object.
                object current = value.PropertyValue;
                // Assigning PropertyValue clears UsingDefaultValue and marks the value dirty, so
                // the settings provider treats it as a changed value and writes it out.
                if (value.UsingDefaultValue) value.PropertyValue = current;
            }
            // Must follow the loop, so the values just marked are part of this save.
            base.Save();
        }
        
        /// <summary>
        /// Per-user list of strings. Its default is the XML for an empty string array, so a first
        /// read deserialises to an empty StringCollection rather than null, and callers can add to
        /// it at once.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />")]
        public global::System.Collections.Specialized.StringCollection AcceptedCertificates {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["AcceptedCertificates"]));
            }
            set {
                this["AcceptedCertificates"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch, read back as a bool and true by default. The setter only changes the
        /// in-memory value until Save is called.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlarmFeaturesEnabled {
            get {
                return ((bool)(this["AlarmFeaturesEnabled"]));
            }
            set {
                this["AlarmFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour. Its default text is the named colour Yellow, which is converted to a
        /// Color by name rather than from RGB numbers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Yellow")]
        public global::System.Drawing.Color AlarmHighlightColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["AlarmHighlightColorDefault"]));
            }
            set {
                this["AlarmHighlightColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer, 5000 unless changed. The getter unboxes the stored object, so anything
        /// stored under this key must be an int.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int AlertDuration {
            get {
                return ((int)(this["AlertDuration"]));
            }
            set {
                this["AlertDuration"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch starting true. As with the other feature switches here, the setter
        /// changes only the in-memory value until Save runs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlertFeaturesEnabled {
            get {
                return ((bool)(this["AlertFeaturesEnabled"]));
            }
            set {
                this["AlertFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user double whose default text 0.9 is converted to a double on first read. Nothing
        /// in this property limits the value, so callers must keep it within the range their use
        /// needs.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.9")]
        public double AlertOpacity {
            get {
                return ((double)(this["AlertOpacity"]));
            }
            set {
                this["AlertOpacity"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag, true by default. The setter takes any bool, and Save writes it out even
        /// when it is still at its default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AlertSound {
            get {
                return ((bool)(this["AlertSound"]));
            }
            set {
                this["AlertSound"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag, false by default. A stored false and the default false read back the same
        /// way.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AskForCommitMsg {
            get {
                return ((bool)(this["AskForCommitMsg"]));
            }
            set {
                this["AskForCommitMsg"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. It is saved with the user's other settings, not with the
        /// application configuration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AssociateProjectFiles {
            get {
                return ((bool)(this["AssociateProjectFiles"]));
            }
            set {
                this["AssociateProjectFiles"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. As with every user-scoped value, a change lasts across
        /// starts only after Save.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoLogin {
            get {
                return ((bool)(this["AutoLogin"]));
            }
            set {
                this["AutoLogin"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. It shares a name stem with MailOrganiser, but the two are
        /// separate keys; the class does not link them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BackupMailOrganiser {
            get {
                return ((bool)(this["BackupMailOrganiser"]));
            }
            set {
                this["BackupMailOrganiser"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from the RGB text 220, 235, 255, which converts to a Color with R 220, G
        /// 235 and B 255. Its Default twin below starts with the same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("220, 235, 255")]
        public global::System.Drawing.Color BugzillaAssignedColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaAssignedColor"]));
            }
            set {
                this["BugzillaAssignedColor"] = value;
            }
        }
        
        /// <summary>
        /// Starts with the same colour as BugzillaAssignedColor, so the two compare equal until
        /// either one is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("220, 235, 255")]
        public global::System.Drawing.Color BugzillaAssignedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaAssignedColorDefault"]));
            }
            set {
                this["BugzillaAssignedColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 210, 210, 210, a mid grey because all three channels are equal.
        /// It is paired with BugzillaClosedColorDefault.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("210, 210, 210")]
        public global::System.Drawing.Color BugzillaClosedColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaClosedColor"]));
            }
            set {
                this["BugzillaClosedColor"] = value;
            }
        }
        
        /// <summary>
        /// Twin of BugzillaClosedColor with the same default. Each is stored under its own name, so
        /// setting one leaves the other unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("210, 210, 210")]
        public global::System.Drawing.Color BugzillaClosedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaClosedColorDefault"]));
            }
            set {
                this["BugzillaClosedColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 240, 240, 240. It and its Default twin below start out
        /// identical.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("240, 240, 240")]
        public global::System.Drawing.Color BugzillaDuplicateColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaDuplicateColor"]));
            }
            set {
                this["BugzillaDuplicateColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as BugzillaDuplicateColor. The two are separate keys, each saved on
        /// its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("240, 240, 240")]
        public global::System.Drawing.Color BugzillaDuplicateColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaDuplicateColorDefault"]));
            }
            set {
                this["BugzillaDuplicateColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch, true until it is set otherwise. It stands apart from ShowBugzilla,
        /// which also starts true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BugzillaFeaturesEnabled {
            get {
                return ((bool)(this["BugzillaFeaturesEnabled"]));
            }
            set {
                this["BugzillaFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 220, 255, 220, so green is the strongest channel. The twin
        /// below starts with the same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("220, 255, 220")]
        public global::System.Drawing.Color BugzillaFixedColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaFixedColor"]));
            }
            set {
                this["BugzillaFixedColor"] = value;
            }
        }
        
        /// <summary>
        /// Its starting value matches BugzillaFixedColor. Each value is stored under its own name
        /// and changes independently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("220, 255, 220")]
        public global::System.Drawing.Color BugzillaFixedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaFixedColorDefault"]));
            }
            set {
                this["BugzillaFixedColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 230, 230, 230, a grey just darker than the Duplicate colour's
        /// 240 and lighter than the Closed colour's 210.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 230, 230")]
        public global::System.Drawing.Color BugzillaInvalidColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaInvalidColor"]));
            }
            set {
                this["BugzillaInvalidColor"] = value;
            }
        }
        
        /// <summary>
        /// Same default as BugzillaInvalidColor. The two keys are kept independently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("230, 230, 230")]
        public global::System.Drawing.Color BugzillaInvalidColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaInvalidColorDefault"]));
            }
            set {
                this["BugzillaInvalidColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 240, 220: full red, with green and blue slightly reduced.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 240, 220")]
        public global::System.Drawing.Color BugzillaLaterColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaLaterColor"]));
            }
            set {
                this["BugzillaLaterColor"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to BugzillaLaterColor and is saved separately from it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 240, 220")]
        public global::System.Drawing.Color BugzillaLaterColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaLaterColorDefault"]));
            }
            set {
                this["BugzillaLaterColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 255, 220: full red and green, with blue reduced to 220.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 220")]
        public global::System.Drawing.Color BugzillaNewColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaNewColor"]));
            }
            set {
                this["BugzillaNewColor"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to BugzillaNewColor. It is a separate key, saved on its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 220")]
        public global::System.Drawing.Color BugzillaNewColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaNewColorDefault"]));
            }
            set {
                this["BugzillaNewColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list stored with binary serialisation, so every item in it must be serialisable
        /// for Save to succeed. No default is given, so nothing is supplied until a list has been
        /// saved.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList BugzillaOrganizer {
            get {
                return ((global::System.Collections.ArrayList)(this["BugzillaOrganizer"]));
            }
            set {
                this["BugzillaOrganizer"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 200, 240, 200. It shares the Verified stem with the Default
        /// twin below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 240, 200")]
        public global::System.Drawing.Color BugzillaVerifiedColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaVerifiedColor"]));
            }
            set {
                this["BugzillaVerifiedColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as BugzillaVerifiedColor, stored under its own key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 240, 200")]
        public global::System.Drawing.Color BugzillaVerifiedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaVerifiedColorDefault"]));
            }
            set {
                this["BugzillaVerifiedColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 235, 225, 245, in which blue is the strongest channel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("235, 225, 245")]
        public global::System.Drawing.Color BugzillaWontFixColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaWontFixColor"]));
            }
            set {
                this["BugzillaWontFixColor"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to BugzillaWontFixColor and changes independently of it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("235, 225, 245")]
        public global::System.Drawing.Color BugzillaWontFixColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaWontFixColorDefault"]));
            }
            set {
                this["BugzillaWontFixColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 225, 245, 245, with green and blue equal and above red.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("225, 245, 245")]
        public global::System.Drawing.Color BugzillaWorksForMeColor {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaWorksForMeColor"]));
            }
            set {
                this["BugzillaWorksForMeColor"] = value;
            }
        }
        
        /// <summary>
        /// Same default as BugzillaWorksForMeColor. It is saved separately.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("225, 245, 245")]
        public global::System.Drawing.Color BugzillaWorksForMeColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["BugzillaWorksForMeColorDefault"]));
            }
            set {
                this["BugzillaWorksForMeColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. The getter unboxes a bool, so the stored value must be a
        /// bool.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CalculateLengthUsingCurrentDate {
            get {
                return ((bool)(this["CalculateLengthUsingCurrentDate"]));
            }
            set {
                this["CalculateLengthUsingCurrentDate"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. Like every value still at its default, the Save override
        /// writes it explicitly, so later starts read true rather than an empty value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CallUpgrade {
            get {
                return ((bool)(this["CallUpgrade"]));
            }
            set {
                this["CallUpgrade"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 1. It sits beside the two CheckLocalFileChangesOnly flags
        /// below, which both start false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int CheckLocalFileChangesEveryXDays {
            get {
                return ((int)(this["CheckLocalFileChangesEveryXDays"]));
            }
            set {
                this["CheckLocalFileChangesEveryXDays"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. The class does not stop this flag and
        /// CheckLocalFileChangesOnlyEveryXDays from both being true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckLocalFileChangesOnlyAtStartup {
            get {
                return ((bool)(this["CheckLocalFileChangesOnlyAtStartup"]));
            }
            set {
                this["CheckLocalFileChangesOnlyAtStartup"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. The day count it goes with is
        /// CheckLocalFileChangesEveryXDays.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckLocalFileChangesOnlyEveryXDays {
            get {
                return ((bool)(this["CheckLocalFileChangesOnlyEveryXDays"]));
            }
            set {
                this["CheckLocalFileChangesOnlyEveryXDays"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list with neither a default nor a serialisation attribute, unlike the
        /// binary-serialised organiser lists. Nothing is supplied before the first save.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ClearedChangedTransactionDetailIDs {
            get {
                return ((global::System.Collections.ArrayList)(this["ClearedChangedTransactionDetailIDs"]));
            }
            set {
                this["ClearedChangedTransactionDetailIDs"] = value;
            }
        }
        
        /// <summary>
        /// Stored and typed the same way as ClearedChangedTransactionDetailIDs. The class does
        /// nothing to tie the two lists together.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ClearedChangedTransactionDetailTimes {
            get {
                return ((global::System.Collections.ArrayList)(this["ClearedChangedTransactionDetailTimes"]));
            }
            set {
                this["ClearedChangedTransactionDetailTimes"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list with no default. Callers must handle the case where nothing has been saved
        /// yet.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ClearedTransactionDetailIDs {
            get {
                return ((global::System.Collections.ArrayList)(this["ClearedTransactionDetailIDs"]));
            }
            set {
                this["ClearedTransactionDetailIDs"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list with no default or serialisation attribute, like the other Cleared lists
        /// above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList ClearedTransactionNoteIDs {
            get {
                return ((global::System.Collections.ArrayList)(this["ClearedTransactionNoteIDs"]));
            }
            set {
                this["ClearedTransactionNoteIDs"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is saved per user like any other user-scoped setting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CloseProjectAfterUpdate {
            get {
                return ((bool)(this["CloseProjectAfterUpdate"]));
            }
            set {
                this["CloseProjectAfterUpdate"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 200, 255, 200. The Default twin below starts with the same
        /// value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 255, 200")]
        public global::System.Drawing.Color ColorAcceptedTransaction {
            get {
                return ((global::System.Drawing.Color)(this["ColorAcceptedTransaction"]));
            }
            set {
                this["ColorAcceptedTransaction"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to ColorAcceptedTransaction. It is a separate key, saved independently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 255, 200")]
        public global::System.Drawing.Color ColorAcceptedTransactionDefault {
            get {
                return ((global::System.Drawing.Color)(this["ColorAcceptedTransactionDefault"]));
            }
            set {
                this["ColorAcceptedTransactionDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 210, 150, in which blue is the weakest channel.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 210, 150")]
        public global::System.Drawing.Color ColorConflictedTransaction {
            get {
                return ((global::System.Drawing.Color)(this["ColorConflictedTransaction"]));
            }
            set {
                this["ColorConflictedTransaction"] = value;
            }
        }
        
        /// <summary>
        /// Same default as ColorConflictedTransaction, stored under its own name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 210, 150")]
        public global::System.Drawing.Color ColorConflictedTransactionDefault {
            get {
                return ((global::System.Drawing.Color)(this["ColorConflictedTransactionDefault"]));
            }
            set {
                this["ColorConflictedTransactionDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 150, 150, the deepest red among the transaction colours
        /// here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 150, 150")]
        public global::System.Drawing.Color ColorErrorTransaction {
            get {
                return ((global::System.Drawing.Color)(this["ColorErrorTransaction"]));
            }
            set {
                this["ColorErrorTransaction"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to ColorErrorTransaction and changes independently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 150, 150")]
        public global::System.Drawing.Color ColorErrorTransactionDefault {
            get {
                return ((global::System.Drawing.Color)(this["ColorErrorTransactionDefault"]));
            }
            set {
                this["ColorErrorTransactionDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named White, converted by name. Unlike most colours here, it has no
        /// Default twin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color ColorNeutral {
            get {
                return ((global::System.Drawing.Color)(this["ColorNeutral"]));
            }
            set {
                this["ColorNeutral"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Red. It stands alone, with no Default twin.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ColorNoteCorner {
            get {
                return ((global::System.Drawing.Color)(this["ColorNoteCorner"]));
            }
            set {
                this["ColorNoteCorner"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 200, 200, lighter than ColorErrorTransaction's 255, 150,
        /// 150.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 200, 200")]
        public global::System.Drawing.Color ColorRejectedTransaction {
            get {
                return ((global::System.Drawing.Color)(this["ColorRejectedTransaction"]));
            }
            set {
                this["ColorRejectedTransaction"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as ColorRejectedTransaction, saved separately.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 200, 200")]
        public global::System.Drawing.Color ColorRejectedTransactionDefault {
            get {
                return ((global::System.Drawing.Color)(this["ColorRejectedTransactionDefault"]));
            }
            set {
                this["ColorRejectedTransactionDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 255, 160, the same default that PropertyChangedColor uses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 160")]
        public global::System.Drawing.Color ColorTransactions {
            get {
                return ((global::System.Drawing.Color)(this["ColorTransactions"]));
            }
            set {
                this["ColorTransactions"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to ColorTransactions. Setting either one leaves the other unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 160")]
        public global::System.Drawing.Color ColorTransactionsDefault {
            get {
                return ((global::System.Drawing.Color)(this["ColorTransactionsDefault"]));
            }
            set {
                this["ColorTransactionsDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 16. Nothing in the property limits it, so callers decide
        /// which values are usable.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("16")]
        public int CornerSize {
            get {
                return ((int)(this["CornerSize"]));
            }
            set {
                this["CornerSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list with no default, so nothing is supplied until a list has been saved.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList CustomFields {
            get {
                return ((global::System.Collections.ArrayList)(this["CustomFields"]));
            }
            set {
                this["CustomFields"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped and read-only: there is no setter. Its default text is the same as
        /// LiveProjectServerURL's, but only that user-scoped setting can be changed in code.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/LiveProjectServer/LiveProjectService.asmx")]
        public string DashBoard_localhost_LiveProjectService {
            get {
                return ((string)(this["DashBoard_localhost_LiveProjectService"]));
            }
        }
        
        /// <summary>
        /// Per-user position converted from the text "0, 0", which gives a Point with X 0 and Y 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point DashBoardOrganizerLocation {
            get {
                return ((global::System.Drawing.Point)(this["DashBoardOrganizerLocation"]));
            }
            set {
                this["DashBoardOrganizerLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user size converted from "0, 0", which gives a width and height of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size DashBoardOrganizerSize {
            get {
                return ((global::System.Drawing.Size)(this["DashBoardOrganizerSize"]));
            }
            set {
                this["DashBoardOrganizerSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user window state parsed from the enum name Normal. This completes the location,
        /// size and state trio for this window.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState DashBoardOrganizerWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["DashBoardOrganizerWindowState"]));
            }
            set {
                this["DashBoardOrganizerWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named White. It is paired by name with DefaultColor2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::System.Drawing.Color DefaultColor1 {
            get {
                return ((global::System.Drawing.Color)(this["DefaultColor1"]));
            }
            set {
                this["DefaultColor1"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named LightSteelBlue, converted by name like the other named colours.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSteelBlue")]
        public global::System.Drawing.Color DefaultColor2 {
            get {
                return ((global::System.Drawing.Color)(this["DefaultColor2"]));
            }
            set {
                this["DefaultColor2"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false, so the value reads false until it is set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DoNotCheckForUpdates {
            get {
                return ((bool)(this["DoNotCheckForUpdates"]));
            }
            set {
                this["DoNotCheckForUpdates"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DontShowGettingStartedWizard {
            get {
                return ((bool)(this["DontShowGettingStartedWizard"]));
            }
            set {
                this["DontShowGettingStartedWizard"] = value;
            }
        }
        
        /// <summary>
        /// Per-user position, defaulting to X 0 and Y 0 from the text "0, 0".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point EditTaskLocation {
            get {
                return ((global::System.Drawing.Point)(this["EditTaskLocation"]));
            }
            set {
                this["EditTaskLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user size defaulting to a width and height of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size EditTaskSize {
            get {
                return ((global::System.Drawing.Size)(this["EditTaskSize"]));
            }
            set {
                this["EditTaskSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user window state starting at Normal. It belongs with EditTaskLocation and
        /// EditTaskSize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState EditTaskWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["EditTaskWindowState"]));
            }
            set {
                this["EditTaskWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. The class stores whatever text is assigned, with no
        /// conversion or checking.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Email {
            get {
                return ((string)(this["Email"]));
            }
            set {
                this["Email"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is one of eight ExcelChangeHistory settings saved
        /// independently.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelChangeHistoryAllChangedColumns {
            get {
                return ((bool)(this["ExcelChangeHistoryAllChangedColumns"]));
            }
            set {
                this["ExcelChangeHistoryAllChangedColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. The class does not make it depend on any other setting.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelChangeHistoryChangedTasksOnly {
            get {
                return ((bool)(this["ExcelChangeHistoryChangedTasksOnly"]));
            }
            set {
                this["ExcelChangeHistoryChangedTasksOnly"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelChangeHistoryChildTasksOnly {
            get {
                return ((bool)(this["ExcelChangeHistoryChildTasksOnly"]));
            }
            set {
                this["ExcelChangeHistoryChildTasksOnly"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It sits opposite ExcelChangeHistoryExportViewerColumns,
        /// which starts true, but the class does not keep the two exclusive.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelChangeHistoryExportAllColumns {
            get {
                return ((bool)(this["ExcelChangeHistoryExportAllColumns"]));
            }
            set {
                this["ExcelChangeHistoryExportAllColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelChangeHistoryExportViewerColumns {
            get {
                return ((bool)(this["ExcelChangeHistoryExportViewerColumns"]));
            }
            set {
                this["ExcelChangeHistoryExportViewerColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelChangeHistoryGroupChanges {
            get {
                return ((bool)(this["ExcelChangeHistoryGroupChanges"]));
            }
            set {
                this["ExcelChangeHistoryGroupChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelChangeHistoryIncludeChangeInfo {
            get {
                return ((bool)(this["ExcelChangeHistoryIncludeChangeInfo"]));
            }
            set {
                this["ExcelChangeHistoryIncludeChangeInfo"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is stored apart from the ExcelChangeHistory group
        /// above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportChangeHistory {
            get {
                return ((bool)(this["ExcelExportChangeHistory"]));
            }
            set {
                this["ExcelExportChangeHistory"] = value;
            }
        }
        
        /// <summary>
        /// Per-user position defaulting to X 0 and Y 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point ExcelExportDialogLocation {
            get {
                return ((global::System.Drawing.Point)(this["ExcelExportDialogLocation"]));
            }
            set {
                this["ExcelExportDialogLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user size defaulting to a width and height of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size ExcelExportDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["ExcelExportDialogSize"]));
            }
            set {
                this["ExcelExportDialogSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user window state parsed from Normal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState ExcelExportDialogWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["ExcelExportDialogWindowState"]));
            }
            set {
                this["ExcelExportDialogWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportIncludeHeaderRow {
            get {
                return ((bool)(this["ExcelExportIncludeHeaderRow"]));
            }
            set {
                this["ExcelExportIncludeHeaderRow"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelExportIncludePendingSuggestions {
            get {
                return ((bool)(this["ExcelExportIncludePendingSuggestions"]));
            }
            set {
                this["ExcelExportIncludePendingSuggestions"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportMaintainOutlineIndentation {
            get {
                return ((bool)(this["ExcelExportMaintainOutlineIndentation"]));
            }
            set {
                this["ExcelExportMaintainOutlineIndentation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. It is independent of ExcelExportTasks, so both can be true
        /// at once, as they are by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportResources {
            get {
                return ((bool)(this["ExcelExportResources"]));
            }
            set {
                this["ExcelExportResources"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelExportTasks {
            get {
                return ((bool)(this["ExcelExportTasks"]));
            }
            set {
                this["ExcelExportTasks"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. The class does not check that it names an existing
        /// file.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcelLastExcelPath {
            get {
                return ((string)(this["ExcelLastExcelPath"]));
            }
            set {
                this["ExcelLastExcelPath"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is the counterpart of ExcelResourceExportViewerColumns,
        /// though nothing here forces only one of them on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelResourceExportAllColumns {
            get {
                return ((bool)(this["ExcelResourceExportAllColumns"]));
            }
            set {
                this["ExcelResourceExportAllColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelResourceExportViewerColumns {
            get {
                return ((bool)(this["ExcelResourceExportViewerColumns"]));
            }
            set {
                this["ExcelResourceExportViewerColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string whose default is the text ResourceRange. It is stored unchanged and not
        /// checked.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ResourceRange")]
        public string ExcelResourceRangeName {
            get {
                return ((string)(this["ExcelResourceRangeName"]));
            }
            set {
                this["ExcelResourceRangeName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string whose default is the text Resources.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Resources")]
        public string ExcelResourceSheetName {
            get {
                return ((string)(this["ExcelResourceSheetName"]));
            }
            set {
                this["ExcelResourceSheetName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It mirrors ExcelResourceExportAllColumns for tasks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExcelTaskExportAllColumns {
            get {
                return ((bool)(this["ExcelTaskExportAllColumns"]));
            }
            set {
                this["ExcelTaskExportAllColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExcelTaskExportViewerColumns {
            get {
                return ((bool)(this["ExcelTaskExportViewerColumns"]));
            }
            set {
                this["ExcelTaskExportViewerColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string defaulting to TaskHistoryRange.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TaskHistoryRange")]
        public string ExcelTaskHistoryRangeName {
            get {
                return ((string)(this["ExcelTaskHistoryRangeName"]));
            }
            set {
                this["ExcelTaskHistoryRangeName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string defaulting to TaskHistory.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TaskHistory")]
        public string ExcelTaskHistorySheetName {
            get {
                return ((string)(this["ExcelTaskHistorySheetName"]));
            }
            set {
                this["ExcelTaskHistorySheetName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string defaulting to TaskRange.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TaskRange")]
        public string ExcelTaskRangeName {
            get {
                return ((string)(this["ExcelTaskRangeName"]));
            }
            set {
                this["ExcelTaskRangeName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string defaulting to Tasks.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tasks")]
        public string ExcelTaskSheetName {
            get {
                return ((string)(this["ExcelTaskSheetName"]));
            }
            set {
                this["ExcelTaskSheetName"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. The class does not keep it and MinimizeLiveProjectOnClose
        /// from both being set.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ExitLiveProjectOnClose {
            get {
                return ((bool)(this["ExitLiveProjectOnClose"]));
            }
            set {
                this["ExitLiveProjectOnClose"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExplorerBoldChangedResources {
            get {
                return ((bool)(this["ExplorerBoldChangedResources"]));
            }
            set {
                this["ExplorerBoldChangedResources"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ExplorerClearBoldOnSelect {
            get {
                return ((bool)(this["ExplorerClearBoldOnSelect"]));
            }
            set {
                this["ExplorerClearBoldOnSelect"] = value;
            }
        }
        
        /// <summary>
        /// Per-user position defaulting to X 0 and Y 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point FileTransferStatusFormLocation {
            get {
                return ((global::System.Drawing.Point)(this["FileTransferStatusFormLocation"]));
            }
            set {
                this["FileTransferStatusFormLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user size defaulting to a width and height of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size FileTransferStatusFormSize {
            get {
                return ((global::System.Drawing.Size)(this["FileTransferStatusFormSize"]));
            }
            set {
                this["FileTransferStatusFormSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user window state parsed from Normal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState FileTransferStatusFormWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["FileTransferStatusFormWindowState"]));
            }
            set {
                this["FileTransferStatusFormWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 10000, twice FileUpdateTime's default of 5000.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int FileUnavailableUpdateTime {
            get {
                return ((int)(this["FileUnavailableUpdateTime"]));
            }
            set {
                this["FileUnavailableUpdateTime"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 5000, the same default as AlertDuration.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5000")]
        public int FileUpdateTime {
            get {
                return ((int)(this["FileUpdateTime"]));
            }
            set {
                this["FileUpdateTime"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped flag starting false. There is no setter, so code can read it but
        /// never change it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FilterOnResourcesFactory {
            get {
                return ((bool)(this["FilterOnResourcesFactory"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FilterOnTaskNameFactory {
            get {
                return ((bool)(this["FilterOnTaskNameFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. Once set true and saved, it stays true across starts until
        /// set again.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool FirstTransactionReceived {
            get {
                return ((bool)(this["FirstTransactionReceived"]));
            }
            set {
                this["FirstTransactionReceived"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0. As an int it can hold negative values as well as
        /// positive ones.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GanttFontBarXOffset {
            get {
                return ((int)(this["GanttFontBarXOffset"]));
            }
            set {
                this["GanttFontBarXOffset"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0, the vertical partner of GanttFontBarXOffset.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int GanttFontBarYOffset {
            get {
                return ((int)(this["GanttFontBarYOffset"]));
            }
            set {
                this["GanttFontBarYOffset"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Blue. Its Default twin below starts the same.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color HighlightBorderColor {
            get {
                return ((global::System.Drawing.Color)(this["HighlightBorderColor"]));
            }
            set {
                this["HighlightBorderColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as HighlightBorderColor, stored separately.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color HighlightBorderColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["HighlightBorderColorDefault"]));
            }
            set {
                this["HighlightBorderColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeChildTasksFactory {
            get {
                return ((bool)(this["IncludeChildTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool IncludeParentTasksFactory {
            get {
                return ((bool)(this["IncludeParentTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting false, unlike the child and parent flags
        /// above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IncludeSiblingTasksFactory {
            get {
                return ((bool)(this["IncludeSiblingTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. The getter does not create a value; it returns whatever
        /// is stored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InstallationGUID {
            get {
                return ((string)(this["InstallationGUID"]));
            }
            set {
                this["InstallationGUID"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only string. The getter returns the configured text unchanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LiveProjectClient")]
        public string Key {
            get {
                return ((string)(this["Key"]));
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0. NewForceResetValue also starts at 0, so the two match
        /// until the application configuration changes the latter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int LastForceResetValue {
            get {
                return ((int)(this["LastForceResetValue"]));
            }
            set {
                this["LastForceResetValue"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. It is stored as given, without parsing.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastSkippedRelease {
            get {
                return ((string)(this["LastSkippedRelease"]));
            }
            set {
                this["LastSkippedRelease"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only string holding a service address. Unlike the server
        /// addresses below, it has no setter.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://server.example/UStat/UStats.asmx")]
        public string LiveProject_localhost_UStat_UStats {
            get {
                return ((string)(this["LiveProject_localhost_UStat_UStats"]));
            }
        }
        
        /// <summary>
        /// Per-user string holding a download address. It has a setter, so it can be changed and
        /// saved per user.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://update.example/download/LiveProject.msi")]
        public string LiveProjectMSIDownload {
            get {
                return ((string)(this["LiveProjectMSIDownload"]));
            }
            set {
                this["LiveProjectMSIDownload"] = value;
            }
        }
        
        /// <summary>
        /// Per-user server address that can be changed and saved. Its default text matches the
        /// read-only DashBoard_localhost_LiveProjectService.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8731/LiveProjectServer/LiveProjectService.asmx")]
        public string LiveProjectServerURL {
            get {
                return ((string)(this["LiveProjectServerURL"]));
            }
            set {
                this["LiveProjectServerURL"] = value;
            }
        }
        
        /// <summary>
        /// Per-user address with a setter, saved like the other user-scoped strings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://server.example/LPSServiceEntrance/LPSServiceEntrance.asmx")]
        public string LiveProjectServiceEntranceURL {
            get {
                return ((string)(this["LiveProjectServiceEntranceURL"]));
            }
            set {
                this["LiveProjectServiceEntranceURL"] = value;
            }
        }
        
        /// <summary>
        /// Per-user address with a setter. The class does not check its format.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://update.example/download/LiveProjectUpdate.xml")]
        public string LiveProjectUpdateLocation {
            get {
                return ((string)(this["LiveProjectUpdateLocation"]));
            }
            set {
                this["LiveProjectUpdateLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user address that can be changed and saved, like LiveProjectUpdateLocation above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.vendor.example/download")]
        public string LiveProjectUpdatePage {
            get {
                return ((string)(this["LiveProjectUpdatePage"]));
            }
            set {
                this["LiveProjectUpdatePage"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only text returned as configured.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Loading data from server...")]
        public string LoadingDataFromServerString {
            get {
                return ((string)(this["LoadingDataFromServerString"]));
            }
        }
        
        /// <summary>
        /// Per-user list with no default, so nothing is supplied before the first save.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList LoginEmails {
            get {
                return ((global::System.Collections.ArrayList)(this["LoginEmails"]));
            }
            set {
                this["LoginEmails"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LoginOnStartup {
            get {
                return ((bool)(this["LoginOnStartup"]));
            }
            set {
                this["LoginOnStartup"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 60000, the same default as PollTransactionsTimeout and
        /// ServerFileUnavailableUpdateTime.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int LoginTimerTimeout {
            get {
                return ((int)(this["LoginTimerTimeout"]));
            }
            set {
                this["LoginTimerTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped and read-only. The getter returns the configured text, and this class
        /// does not change it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KhnQTkH97H4=")]
        public string LPClientPassword {
            get {
                return ((string)(this["LPClientPassword"]));
            }
        }
        
        /// <summary>
        /// Application-scoped and read-only. Its default text is identical to LPClientPassword's.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KhnQTkH97H4=")]
        public string LPClientUserName {
            get {
                return ((string)(this["LPClientUserName"]));
            }
        }
        
        /// <summary>
        /// Per-user list stored with binary serialisation, so its items must be serialisable. There
        /// is no default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList MailOrganiser {
            get {
                return ((global::System.Collections.ArrayList)(this["MailOrganiser"]));
            }
            set {
                this["MailOrganiser"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch starting false, unlike the alarm, alert and project switches, which
        /// start true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ManagerFeaturesEnabled {
            get {
                return ((bool)(this["ManagerFeaturesEnabled"]));
            }
            set {
                this["ManagerFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ManageSuggestionsAutoFilterEnable {
            get {
                return ((bool)(this["ManageSuggestionsAutoFilterEnable"]));
            }
            set {
                this["ManageSuggestionsAutoFilterEnable"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ManageSuggestionsShowSuggestedValues {
            get {
                return ((bool)(this["ManageSuggestionsShowSuggestedValues"]));
            }
            set {
                this["ManageSuggestionsShowSuggestedValues"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only integer starting at 3.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        public int MaxLoginAttempts {
            get {
                return ((int)(this["MaxLoginAttempts"]));
            }
        }
        
        /// <summary>
        /// Per-user decimal converted from the text 4320. It shares that default with
        /// MaxShowRejectedChangeAge.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4320")]
        public decimal MaxShowAcceptedChangeAge {
            get {
                return ((decimal)(this["MaxShowAcceptedChangeAge"]));
            }
            set {
                this["MaxShowAcceptedChangeAge"] = value;
            }
        }
        
        /// <summary>
        /// Per-user decimal starting at 320, lower than the accepted and rejected limits of 4320.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("320")]
        public decimal MaxShowChangedChangeAge {
            get {
                return ((decimal)(this["MaxShowChangedChangeAge"]));
            }
            set {
                this["MaxShowChangedChangeAge"] = value;
            }
        }
        
        /// <summary>
        /// Per-user decimal starting at 4320, like MaxShowAcceptedChangeAge.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4320")]
        public decimal MaxShowRejectedChangeAge {
            get {
                return ((decimal)(this["MaxShowRejectedChangeAge"]));
            }
            set {
                this["MaxShowRejectedChangeAge"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeLiveProjectOnClose {
            get {
                return ((bool)(this["MinimizeLiveProjectOnClose"]));
            }
            set {
                this["MinimizeLiveProjectOnClose"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 20, twice MonitorSpacingX and MonitorSpacingY.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int MonitorCascadeSpacing {
            get {
                return ((int)(this["MonitorCascadeSpacing"]));
            }
            set {
                this["MonitorCascadeSpacing"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 10.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MonitorSpacingX {
            get {
                return ((int)(this["MonitorSpacingX"]));
            }
            set {
                this["MonitorSpacingX"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 10, equal to MonitorSpacingX by default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public int MonitorSpacingY {
            get {
                return ((int)(this["MonitorSpacingY"]));
            }
            set {
                this["MonitorSpacingY"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. Once set and saved, its value carries over to the next
        /// start.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NewAlarmsTriggered {
            get {
                return ((bool)(this["NewAlarmsTriggered"]));
            }
            set {
                this["NewAlarmsTriggered"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only integer starting at 0. It sits beside the user-scoped
        /// LastForceResetValue.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NewForceResetValue {
            get {
                return ((int)(this["NewForceResetValue"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NewTransactions {
            get {
                return ((bool)(this["NewTransactions"]));
            }
            set {
                this["NewTransactions"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0. The property itself neither increments it nor limits it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int NumberOfFreeUses {
            get {
                return ((int)(this["NumberOfFreeUses"]));
            }
            set {
                this["NumberOfFreeUses"] = value;
            }
        }
        
        /// <summary>
        /// Per-user list with no default or serialisation attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public global::System.Collections.ArrayList OtherFields {
            get {
                return ((global::System.Collections.ArrayList)(this["OtherFields"]));
            }
            set {
                this["OtherFields"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. The class stores the assigned text without conversion.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password {
            get {
                return ((string)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 60000.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int PollTransactionsTimeout {
            get {
                return ((int)(this["PollTransactionsTimeout"]));
            }
            set {
                this["PollTransactionsTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PremiumViewerTrialEnabled {
            get {
                return ((bool)(this["PremiumViewerTrialEnabled"]));
            }
            set {
                this["PremiumViewerTrialEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user DateTime converted from a fixed default text on first read. Comparing it with
        /// other dates is left to callers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime PremiumViewerTrialExpirationDate {
            get {
                return ((global::System.DateTime)(this["PremiumViewerTrialExpirationDate"]));
            }
            set {
                this["PremiumViewerTrialExpirationDate"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is stored independently of PremiumViewerTrialEnabled.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool PremiumViewerTrialUsed {
            get {
                return ((bool)(this["PremiumViewerTrialUsed"]));
            }
            set {
                this["PremiumViewerTrialUsed"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ProjectFeaturesEnabled {
            get {
                return ((bool)(this["ProjectFeaturesEnabled"]));
            }
            set {
                this["ProjectFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Project plan")]
        public string ProjectFileTypeInfoTip {
            get {
                return ((string)(this["ProjectFileTypeInfoTip"]));
            }
        }
        
        /// <summary>
        /// Per-user list stored with binary serialisation, with no default. Items must be
        /// serialisable for Save to succeed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList ProjectOrganizer {
            get {
                return ((global::System.Collections.ArrayList)(this["ProjectOrganizer"]));
            }
            set {
                this["ProjectOrganizer"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 255, 160, the same default as ColorTransactions.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 255, 160")]
        public global::System.Drawing.Color PropertyChangedColor {
            get {
                return ((global::System.Drawing.Color)(this["PropertyChangedColor"]));
            }
            set {
                this["PropertyChangedColor"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RegexTaskNameFilterFactory {
            get {
                return ((bool)(this["RegexTaskNameFilterFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Registered {
            get {
                return ((bool)(this["Registered"]));
            }
            set {
                this["Registered"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only address. Its default text matches UserArticlesSite and
        /// UserVoteSite.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://forum.helpcenter.example/index.php")]
        public string ReleaseNotesURL {
            get {
                return ((string)(this["ReleaseNotesURL"]));
            }
        }
        
        /// <summary>
        /// Per-user colour named Gray. The Default twin below starts the same.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color RuleColorCannotEdit {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorCannotEdit"]));
            }
            set {
                this["RuleColorCannotEdit"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as RuleColorCannotEdit, saved separately.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::System.Drawing.Color RuleColorCannotEditDefault {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorCannotEditDefault"]));
            }
            set {
                this["RuleColorCannotEditDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Orange.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public global::System.Drawing.Color RuleColorIfChanged {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorIfChanged"]));
            }
            set {
                this["RuleColorIfChanged"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to RuleColorIfChanged.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Orange")]
        public global::System.Drawing.Color RuleColorIfChangedDefault {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorIfChangedDefault"]));
            }
            set {
                this["RuleColorIfChangedDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Red, the same name ColorNoteCorner uses.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color RuleColorMustEdit {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorMustEdit"]));
            }
            set {
                this["RuleColorMustEdit"] = value;
            }
        }
        
        /// <summary>
        /// Same default as RuleColorMustEdit, kept under its own key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color RuleColorMustEditDefault {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorMustEditDefault"]));
            }
            set {
                this["RuleColorMustEditDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Purple.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Purple")]
        public global::System.Drawing.Color RuleColorNotEmpty {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorNotEmpty"]));
            }
            set {
                this["RuleColorNotEmpty"] = value;
            }
        }
        
        /// <summary>
        /// Starts equal to RuleColorNotEmpty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Purple")]
        public global::System.Drawing.Color RuleColorNotEmptyDefault {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorNotEmptyDefault"]));
            }
            set {
                this["RuleColorNotEmptyDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour named Blue, the same as HighlightBorderColor's default.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color RuleColorValidate {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorValidate"]));
            }
            set {
                this["RuleColorValidate"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as RuleColorValidate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color RuleColorValidateDefault {
            get {
                return ((global::System.Drawing.Color)(this["RuleColorValidateDefault"]));
            }
            set {
                this["RuleColorValidateDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user switch starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ServerFeaturesEnabled {
            get {
                return ((bool)(this["ServerFeaturesEnabled"]));
            }
            set {
                this["ServerFeaturesEnabled"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 60000, six times FileUnavailableUpdateTime's default of
        /// 10000.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60000")]
        public int ServerFileUnavailableUpdateTime {
            get {
                return ((int)(this["ServerFileUnavailableUpdateTime"]));
            }
            set {
                this["ServerFileUnavailableUpdateTime"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 300000, sixty times FileUpdateTime's default of 5000.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300000")]
        public int ServerFileUpdateTime {
            get {
                return ((int)(this["ServerFileUpdateTime"]));
            }
            set {
                this["ServerFileUpdateTime"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 100000.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100000")]
        public int ServerTimeout {
            get {
                return ((int)(this["ServerTimeout"]));
            }
            set {
                this["ServerTimeout"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true. It goes with MaxShowAcceptedChangeAge in name, but the
        /// class does not link the two.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowAcceptedChanges {
            get {
                return ((bool)(this["ShowAcceptedChanges"]));
            }
            set {
                this["ShowAcceptedChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowBugzilla {
            get {
                return ((bool)(this["ShowBugzilla"]));
            }
            set {
                this["ShowBugzilla"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowChangedChanges {
            get {
                return ((bool)(this["ShowChangedChanges"]));
            }
            set {
                this["ShowChangedChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCommentNotSentNote {
            get {
                return ((bool)(this["ShowCommentNotSentNote"]));
            }
            set {
                this["ShowCommentNotSentNote"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowCompletedTasksFactory {
            get {
                return ((bool)(this["ShowCompletedTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowEmbeddedProjectFoundNote {
            get {
                return ((bool)(this["ShowEmbeddedProjectFoundNote"]));
            }
            set {
                this["ShowEmbeddedProjectFoundNote"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowEmbeddedProjectsWarning {
            get {
                return ((bool)(this["ShowEmbeddedProjectsWarning"]));
            }
            set {
                this["ShowEmbeddedProjectsWarning"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowErrorChanges {
            get {
                return ((bool)(this["ShowErrorChanges"]));
            }
            set {
                this["ShowErrorChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFormMinimizedNote {
            get {
                return ((bool)(this["ShowFormMinimizedNote"]));
            }
            set {
                this["ShowFormMinimizedNote"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowFutureTasksFactory {
            get {
                return ((bool)(this["ShowFutureTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowInProgressTasksFactory {
            get {
                return ((bool)(this["ShowInProgressTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLateTasksFactory {
            get {
                return ((bool)(this["ShowLateTasksFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLaunchBrowserNote {
            get {
                return ((bool)(this["ShowLaunchBrowserNote"]));
            }
            set {
                this["ShowLaunchBrowserNote"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowLocalFileChangedAlert {
            get {
                return ((bool)(this["ShowLocalFileChangedAlert"]));
            }
            set {
                this["ShowLocalFileChangedAlert"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowMSProjectPluginTester {
            get {
                return ((bool)(this["ShowMSProjectPluginTester"]));
            }
            set {
                this["ShowMSProjectPluginTester"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowNewTransactionAlert {
            get {
                return ((bool)(this["ShowNewTransactionAlert"]));
            }
            set {
                this["ShowNewTransactionAlert"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only flag starting false, unlike the other Show...Factory
        /// flags, which start true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowOnlyMilestonesFactory {
            get {
                return ((bool)(this["ShowOnlyMilestonesFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user flag starting false, unlike the other Show...Changes flags.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowOrphanChanges {
            get {
                return ((bool)(this["ShowOrphanChanges"]));
            }
            set {
                this["ShowOrphanChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowPendingChangesIcon {
            get {
                return ((bool)(this["ShowPendingChangesIcon"]));
            }
            set {
                this["ShowPendingChangesIcon"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowRejectedChanges {
            get {
                return ((bool)(this["ShowRejectedChanges"]));
            }
            set {
                this["ShowRejectedChanges"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowSplashScreen {
            get {
                return ((bool)(this["ShowSplashScreen"]));
            }
            set {
                this["ShowSplashScreen"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is separate from ManageSuggestionsShowSuggestedValues,
        /// which starts true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ShowSuggestedValue {
            get {
                return ((bool)(this["ShowSuggestedValue"]));
            }
            set {
                this["ShowSuggestedValue"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTipOfTheDay {
            get {
                return ((bool)(this["ShowTipOfTheDay"]));
            }
            set {
                this["ShowTipOfTheDay"] = value;
            }
        }
        
        /// <summary>
        /// Though it is named like the Show flags, it is an int starting at 0, and the property
        /// does not limit which values it holds.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ShowTransactions {
            get {
                return ((int)(this["ShowTransactions"]));
            }
            set {
                this["ShowTransactions"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool ShowTransactionSentNote {
            get {
                return ((bool)(this["ShowTransactionSentNote"]));
            }
            set {
                this["ShowTransactionSentNote"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0. Any counting is left to callers.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int ShowUpgradeToPremiumNoteCount {
            get {
                return ((int)(this["ShowUpgradeToPremiumNoteCount"]));
            }
            set {
                this["ShowUpgradeToPremiumNoteCount"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped and read-only. The getter returns the configured text without
        /// changing it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("eq4CtWGGnTaKsSQz7dwqMg==")]
        public string SmtpEmail {
            get {
                return ((string)(this["SmtpEmail"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only host name, returned as configured.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("localhost")]
        public string SmtpHost {
            get {
                return ((string)(this["SmtpHost"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LiveProjectMail")]
        public string SmtpKey {
            get {
                return ((string)(this["SmtpKey"]));
            }
        }
        
        /// <summary>
        /// Application-scoped and read-only. Its default text is identical to SmtpEmail's.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("eq4CtWGGnTaKsSQz7dwqMg==")]
        public string SmtpPassword {
            get {
                return ((string)(this["SmtpPassword"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only integer. Its default of 25 is the standard SMTP port.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int SmtpPort {
            get {
                return ((int)(this["SmtpPort"]));
            }
        }
        
        /// <summary>
        /// Per-user list stored with binary serialisation, with no default. Each item must be
        /// serialisable for Save to succeed.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList StoredUserdefinedColumns {
            get {
                return ((global::System.Collections.ArrayList)(this["StoredUserdefinedColumns"]));
            }
            set {
                this["StoredUserdefinedColumns"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string defaulting to the text Date10, stored as given.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Date10")]
        public string StoreSuggestionDateField {
            get {
                return ((string)(this["StoreSuggestionDateField"]));
            }
            set {
                this["StoreSuggestionDateField"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool StoreSuggestionDateOnUpdate {
            get {
                return ((bool)(this["StoreSuggestionDateOnUpdate"]));
            }
            set {
                this["StoreSuggestionDateOnUpdate"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 200, 200, 255. ProjectUsagePrinter.DrawLegend paints its third
        /// legend bar in this colour.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 200, 255")]
        public global::System.Drawing.Color TaskCompletedColor {
            get {
                return ((global::System.Drawing.Color)(this["TaskCompletedColor"]));
            }
            set {
                this["TaskCompletedColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as TaskCompletedColor. The printer's legend reads only the colour
        /// without the Default suffix.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("200, 200, 255")]
        public global::System.Drawing.Color TaskCompletedColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["TaskCompletedColorDefault"]));
            }
            set {
                this["TaskCompletedColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool TaskFullRowHighlightDefault {
            get {
                return ((bool)(this["TaskFullRowHighlightDefault"]));
            }
            set {
                this["TaskFullRowHighlightDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 192, 192, the same default as TextFieldErrorColor.
        /// DrawLegend uses it for the second bar.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 192, 192")]
        public global::System.Drawing.Color TaskLateColor {
            get {
                return ((global::System.Drawing.Color)(this["TaskLateColor"]));
            }
            set {
                this["TaskLateColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as TaskLateColor, stored separately.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 192, 192")]
        public global::System.Drawing.Color TaskLateColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["TaskLateColorDefault"]));
            }
            set {
                this["TaskLateColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only string, starting empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string TaskNameFilterFactory {
            get {
                return ((string)(this["TaskNameFilterFactory"]));
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 192, 255, 192, the colour of DrawLegend's first bar for both
        /// tasks and resources.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 255, 192")]
        public global::System.Drawing.Color TaskOnTimeColor {
            get {
                return ((global::System.Drawing.Color)(this["TaskOnTimeColor"]));
            }
            set {
                this["TaskOnTimeColor"] = value;
            }
        }
        
        /// <summary>
        /// Same starting colour as TaskOnTimeColor, saved under its own key.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("192, 255, 192")]
        public global::System.Drawing.Color TaskOnTimeColorDefault {
            get {
                return ((global::System.Drawing.Color)(this["TaskOnTimeColorDefault"]));
            }
            set {
                this["TaskOnTimeColorDefault"] = value;
            }
        }
        
        /// <summary>
        /// Per-user colour from RGB 255, 192, 192, equal to TaskLateColor by default, though the
        /// two are separate keys.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255, 192, 192")]
        public global::System.Drawing.Color TextFieldErrorColor {
            get {
                return ((global::System.Drawing.Color)(this["TextFieldErrorColor"]));
            }
            set {
                this["TextFieldErrorColor"] = value;
            }
        }
        
        /// <summary>
        /// Per-user position defaulting to X 0 and Y 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Point TransactionAcceptDialogLocation {
            get {
                return ((global::System.Drawing.Point)(this["TransactionAcceptDialogLocation"]));
            }
            set {
                this["TransactionAcceptDialogLocation"] = value;
            }
        }
        
        /// <summary>
        /// Per-user size defaulting to a width and height of 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0")]
        public global::System.Drawing.Size TransactionAcceptDialogSize {
            get {
                return ((global::System.Drawing.Size)(this["TransactionAcceptDialogSize"]));
            }
            set {
                this["TransactionAcceptDialogSize"] = value;
            }
        }
        
        /// <summary>
        /// Per-user integer starting at 0, stored with this dialog's location, size and state.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int TransactionAcceptDialogSplitterDistance {
            get {
                return ((int)(this["TransactionAcceptDialogSplitterDistance"]));
            }
            set {
                this["TransactionAcceptDialogSplitterDistance"] = value;
            }
        }
        
        /// <summary>
        /// Per-user window state parsed from Normal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState TransactionAcceptDialogWindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["TransactionAcceptDialogWindowState"]));
            }
            set {
                this["TransactionAcceptDialogWindowState"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool TransactionAlarm {
            get {
                return ((bool)(this["TransactionAlarm"]));
            }
            set {
                this["TransactionAlarm"] = value;
            }
        }
        
        /// <summary>
        /// Per-user text with a fixed default message. It has a setter, so each user can replace
        /// the message.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Please report the problem to your LiveProject support contact.")]
        public string UnhandledExceptionContactInfo {
            get {
                return ((string)(this["UnhandledExceptionContactInfo"]));
            }
            set {
                this["UnhandledExceptionContactInfo"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UnhandledExceptionEmailFrom {
            get {
                return ((string)(this["UnhandledExceptionEmailFrom"]));
            }
            set {
                this["UnhandledExceptionEmailFrom"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnhandledExceptionEmailScreenshot {
            get {
                return ((bool)(this["UnhandledExceptionEmailScreenshot"]));
            }
            set {
                this["UnhandledExceptionEmailScreenshot"] = value;
            }
        }
        
        /// <summary>
        /// Per-user string, starting empty. It is stored without any format check.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UnhandledExceptionEmailTo {
            get {
                return ((string)(this["UnhandledExceptionEmailTo"]));
            }
            set {
                this["UnhandledExceptionEmailTo"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false. It is independent of the two screenshot flags around it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnhandledExceptionSendEmail {
            get {
                return ((bool)(this["UnhandledExceptionSendEmail"]));
            }
            set {
                this["UnhandledExceptionSendEmail"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting false.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UnhandledExceptionTakeScreenshot {
            get {
                return ((bool)(this["UnhandledExceptionTakeScreenshot"]));
            }
            set {
                this["UnhandledExceptionTakeScreenshot"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseLPToUpdateProjectPlans {
            get {
                return ((bool)(this["UseLPToUpdateProjectPlans"]));
            }
            set {
                this["UseLPToUpdateProjectPlans"] = value;
            }
        }
        
        /// <summary>
        /// Per-user flag starting true.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UseMPXJapi {
            get {
                return ((bool)(this["UseMPXJapi"]));
            }
            set {
                this["UseMPXJapi"] = value;
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only address. Its default text matches ReleaseNotesURL and
        /// UserVoteSite.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://forum.helpcenter.example/index.php")]
        public string UserArticlesSite {
            get {
                return ((string)(this["UserArticlesSite"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only address.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.helpcenter.example/Feedback.aspx")]
        public string UserFeedbackSite {
            get {
                return ((string)(this["UserFeedbackSite"]));
            }
        }
        
        /// <summary>
        /// Application-scoped, read-only address, sharing its default with UserArticlesSite.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://forum.helpcenter.example/index.php")]
        public string UserVoteSite {
            get {
                return ((string)(this["UserVoteSite"]));
            }
        }
        
    }
}
