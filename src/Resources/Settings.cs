namespace Resources {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    sealed class Settings : System.Configuration.ApplicationSettingsBase {
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        static Settings defaultInstance = ((Settings)(System.Configuration.SettingsBase.Synchronized(new Settings())));
        public Settings() {
        }
    }
}
