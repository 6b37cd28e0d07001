using Sytebex.ImportExport.Templates;

namespace Sytebex.Shell.Properties {
    
    
    public sealed class ImportExportSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static readonly ImportExportSettings defaultInstance = ((ImportExportSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new ImportExportSettings())));
        
        public static ImportExportSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Contains importion templates
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SettingsSerializeAsAttribute(global::System.Configuration.SettingsSerializeAs.Binary)]
        public TemplateList TemplateList {
            get {
                return ((TemplateList)(this["TemplateList"]));
            }
            set {
                this["TemplateList"] = value;
            }
        }
        
        /// <summary>
        /// It means that old version's settings (<see cref="Properties.Settings"/>)
        /// with lists of templates were migrated to Template Transformation Wizard.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("false")]
        public bool IsUpgraded {
            get {
                return ((bool)(this["IsUpgraded"]));
            }
            set {
                this["IsUpgraded"] = value;
            }
        }
    }
}
