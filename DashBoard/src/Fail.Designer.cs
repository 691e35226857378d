using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace DashBoard {
    // Class Fail
    [CompilerGenerated, GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed  class Fail : ApplicationSettingsBase 
    {
        private static Fail defaultInstance = ((Fail)(System.Configuration.ApplicationSettingsBase.Synchronized(new Fail())));
        
        public static Fail Default
        {
            [DebuggerNonUserCode()] // No debugging on the default instance to avoid hangs in auto-generated code.
            get
            {
                return defaultInstance;
            }
        }
        
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string FailSafeSwitch
        {
            get
            {
                return ((string)(this["FailSafeSwitch"]));
            }
            set
            {
                this["FailSafeSwitch"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string BootMode
        {
            get
            {
                return ((string)(this["BootMode"]));
            }
            set
            {
                this["BootMode"] = value;
            }
        }
        
        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        [DefaultSettingValue("")]
        public string OldFailSafeSwitch 
        {
            get 
            {
                return ((string)(this["OldFailSafeSwitch"]));
            }
            set 
            {
                this["OldFailSafeSwitch"] = value;
            }
        }
    }
}
