namespace Torlezo
{
   
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    sealed partial class FormWordExe : global::System.Configuration.ApplicationSettingsBase {
        
        private static FormWordExe defaultInstance = ((FormWordExe)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new FormWordExe())));
        
        public static FormWordExe Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DocDestination {
            get {
                return ((string)(this["DocDestination"]));
            }
            set {
                this["DocDestination"] = value;
            }
        }
    }
}
