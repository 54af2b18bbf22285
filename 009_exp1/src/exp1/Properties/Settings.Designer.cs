namespace GarriZa.Properties {
    
    
    /// <summary>The Support helper's settings (exp1.exe.config, applicationSettings); the defaults point at this machine.</summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>The support server: its update, feedback and upload-queue functions (fun.php, called with data=JSON).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/updated/fun.php")]
        public string ServerURL {
            get { return ((string)(this["ServerURL"])); }
        }
        
        /// <summary>The FTP server that keeps each device's backups and feedback pictures (a folder per device ID).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ftp://127.0.0.1:2121/")]
        public string FtpServerURL {
            get { return ((string)(this["FtpServerURL"])); }
        }
        
        /// <summary>The account on the FTP server.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("support")]
        public string FtpUser {
            get { return ((string)(this["FtpUser"])); }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("support")]
        public string FtpPassword {
            get { return ((string)(this["FtpPassword"])); }
        }
        
        /// <summary>This device's number at the support server (-1: not registered, nothing is sent).</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ID {
            get { return ((int)(this["ID"])); }
        }
        
        /// <summary>The database that is backed up, and the account that reads it.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("127.0.0.1")]
        public string DbHost {
            get { return ((string)(this["DbHost"])); }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SelveLor")]
        public string DbName {
            get { return ((string)(this["DbName"])); }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("selvelor")]
        public string DbUser {
            get { return ((string)(this["DbUser"])); }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("selvelor")]
        public string DbPassword {
            get { return ((string)(this["DbPassword"])); }
        }
        
        /// <summary>How often the program looks for a new version, unsent feedback and the day's server backup.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int CheckSeconds {
            get { return ((int)(this["CheckSeconds"])); }
        }
        
        /// <summary>How long after the start (and after each refusal) the user is asked for feedback, until one is sent.</summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("3600")]
        public int FeedbackDelaySeconds {
            get { return ((int)(this["FeedbackDelaySeconds"])); }
        }
    }
}
