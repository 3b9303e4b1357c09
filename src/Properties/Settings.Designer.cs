namespace CollecterIII.Properties {

    /// <summary>
    /// The user settings: the database file last opened and the setup folder that holds the
    /// Blank_CollectER_III.mdb template. Both are kept per user between runs.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Database {
            get {
                return ((string)(this["Database"]));
            }
            set {
                this["Database"] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SetupFolder {
            get {
                return ((string)(this["SetupFolder"]));
            }
            set {
                this["SetupFolder"] = value;
            }
        }
    }
}
