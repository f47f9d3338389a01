namespace WinampQuickSkip.Properties {
    
    
    // This class allows you to handle specific events on the settings class:
    //  The SettingsLoaded event is raised after the setting values are loaded.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsLoaded += this.SettingsLoadedEventHandler;
        }
        
        private void SettingsLoadedEventHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            // Under Mono, Save fails on a hotkey whose value was never read (its KeysConverter
            // gets null), so every value is read once as soon as the settings are loaded.
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues) {
                object propertyValue = value.PropertyValue;
            }
        }
    }
}
