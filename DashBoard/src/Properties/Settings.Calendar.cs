// The calendar's default styles (CalendarControl.SaveDefaultCalendarSettings). They hold fonts
// and enum values, so they are kept binary serialized.
namespace DashBoard.Properties {
    
    
    internal sealed partial class Settings {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Binary)]
        public global::System.Collections.ArrayList CalendarDefaultSettings {
            get {
                return ((global::System.Collections.ArrayList)(this["CalendarDefaultSettings"]));
            }
            set {
                this["CalendarDefaultSettings"] = value;
            }
        }
    }
}
