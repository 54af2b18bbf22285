namespace CheckTemplate.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("80")]
        public string pageHeightTxt {
            get { return ((string)(this["pageHeightTxt"])); }
            set { this["pageHeightTxt"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("175")]
        public string pageWidthTxt {
            get { return ((string)(this["pageWidthTxt"])); }
            set { this["pageWidthTxt"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PaddingUp {
            get { return ((string)(this["PaddingUp"])); }
            set { this["PaddingUp"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PaddingBottom {
            get { return ((string)(this["PaddingBottom"])); }
            set { this["PaddingBottom"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PaddingRight {
            get { return ((string)(this["PaddingRight"])); }
            set { this["PaddingRight"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public string PaddingLeft {
            get { return ((string)(this["PaddingLeft"])); }
            set { this["PaddingLeft"] = value; }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("18")]
        public string Font {
            get { return ((string)(this["Font"])); }
            set { this["Font"] = value; }
        }
    }
}
