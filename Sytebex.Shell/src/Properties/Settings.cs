/*
 * Holds per-user preferences kept by the .NET ApplicationSettingsBase machinery: locale and skin
 * names, tree expand and collapse behaviour, title and save behaviour, recent project and folder
 * lists, startup options and main window placement. Each property reads and writes its value
 * through the base indexer, keyed by its own name. A value that was never stored falls back to the
 * DefaultSettingValue text, converted to the property's type. Assigned values stay in memory until
 * Save writes the user-scoped values back to the user's configuration.
 */
namespace Sytebex.Shell.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// A single shared instance wrapped by Synchronized, so access to its values from several
        /// threads is serialized.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Every caller gets this same object; a separate new Settings() would hold its own
        /// in-memory values and lack the synchronized wrapper.
        /// </summary>
        public static Settings Default {
            get {
                return Settings.defaultInstance;
            }
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }

        /// <summary>
        /// Adds nothing to the base Save, which writes the current user-scoped values through the
        /// settings provider; values assigned but never saved are not persisted.
        /// </summary>
        public override void Save()
        {
          base.Save();
        }

        /// <summary>
        /// Get or Set the name of current locale
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("en")]
        public string LocaleName {
            // The indexer key must equal the property name; if the two drift apart, the base class
            // cannot find the setting and throws SettingsPropertyNotFoundException. With nothing
            // stored, this returns "en".
            get {
                return ((string)(this["LocaleName"]));
            }
            // The base indexer raises SettingChanging before storing; a handler that cancels it
            // leaves the old value in place, otherwise PropertyChanged follows.
            set {
                this["LocaleName"] = value;
            }
        }

        /// <summary>
        /// If this property equals true that the tree element
        /// will be <c>automatically</c> expanded if you select it
        /// (select a tree node).
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsAutoExpandOnSelection {
            get {
                // Unboxes the stored object; the "False" default text is converted to a bool, so a
                // user with no stored value reads false.
                return ((bool)(this["IsAutoExpandOnSelection"]));
            }
            set {
                this["IsAutoExpandOnSelection"] = value;
            }
        }
        
        /// <summary>
        /// If IsAutoCollapseOthers is true that the tree elements
        /// (except that, which you selected) will be <c>automatically collapsed</c>
        /// when you select one particular tree node.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsAutoCollapseOthers {
            get {
                return ((bool)(this["IsAutoCollapseOthers"]));
            }
            set {
                this["IsAutoCollapseOthers"] = value;
            }
        }
        
        /// <summary>
        /// If IsFullPathInTitle is true that the full name of
        /// currently opened Project will be shown in the
        /// Main Window title.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsFullPathInTitle {
            get {
                return ((bool)(this["IsFullPathInTitle"]));
            }
            set {
                this["IsFullPathInTitle"] = value;
            }
        }

        /// <summary>
        /// Speficies the project behavior when user saves it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("SilentSave")]
        public global::Sytebex.Shell.BehaviorOnSave BehaviorOnSave {
            // The "SilentSave" default and any stored text are converted to the BehaviorOnSave
            // member of that name, so renaming that enum member breaks reading them.
            get {
                return ((global::Sytebex.Shell.BehaviorOnSave)(this["BehaviorOnSave"]));
            }
            set {
                this["BehaviorOnSave"] = value;
            }
        }
        
        /// <summary>
        /// It shows that the previous version of CyriRel
        /// installed on this machine along with the current one
        /// and that settings migration has been already done.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool IsUpgraded {
            get {
                // A profile with no stored value reads False here, that is, not yet migrated.
                return ((bool)(this["IsUpgraded"]));
            }
            set {
                this["IsUpgraded"] = value;
            }
        }

        /// <summary>
        /// Get or Set the name of current skin
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Office 2013 Light Gray")]
        public string SkinName {
            // The default names a skin by its display text; the stored string comes back as is,
            // with no check here that such a skin exists.
            get {
                return ((string)(this["SkinName"]));
            }
            set {
                this["SkinName"] = value;
            }
        }
        
        /// <summary>
        /// User-scoped integer defaulting to 20; nothing here bounds it, so zero or negative values
        /// are stored and returned unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int MaxRecentProjects {
            get {
                return ((int)(this["MaxRecentProjects"]));
            }
            set {
                this["MaxRecentProjects"] = value;
            }
        }
        
        /// <summary>
        /// Same default of 20 as MaxRecentProjects but a separate setting, so the two limits can
        /// differ.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public int MaxRecentFolders {
            get {
                return ((int)(this["MaxRecentFolders"]));
            }
            set {
                this["MaxRecentFolders"] = value;
            }
        }
        
        /// <summary>
        /// No DefaultSettingValue is declared, so for a profile that never stored this list the
        /// getter returns null; a StringCollection must be assigned before entries can be added.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RecentProjects {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RecentProjects"]));
            }
            set {
                this["RecentProjects"] = value;
            }
        }
        
        /// <summary>
        /// Like RecentProjects, this reads null until a collection has been assigned.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection RecentFolders {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RecentFolders"]));
            }
            set {
                this["RecentFolders"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OpenLastProjectOnStartup {
            get {
                return ((bool)(this["OpenLastProjectOnStartup"]));
            }
            set {
                this["OpenLastProjectOnStartup"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LastProject {
            // Returns whatever text was last assigned, with no check here that the path still
            // exists.
            get {
                return ((string)(this["LastProject"]));
            }
            set {
                this["LastProject"] = value;
            }
        }
        
        /// <summary>
        /// If RestoreMainWindowBouns is true than when program starts up
        /// Main window will be restored with size and state set in user
        /// settings (MainWindowMaximized, MainWindowBounds) on program closing.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool RestoreMainWindowBounds {
            get {
                return ((bool)(this["RestoreMainWindowBounds"]));
            }
            set {
                this["RestoreMainWindowBounds"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MainWindowMaximized {
            get {
                return ((bool)(this["MainWindowMaximized"]));
            }
            set {
                this["MainWindowMaximized"] = value;
            }
        }
        
        /// <summary>
        /// The default "0, 0, 0, 0" is parsed by the Rectangle type converter as X, Y, Width and
        /// Height, giving a zero-size rectangle at the origin until real bounds are saved.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0, 0, 0, 0")]
        public global::System.Drawing.Rectangle MainWindowBounds {
            get {
                return ((global::System.Drawing.Rectangle)(this["MainWindowBounds"]));
            }
            set {
                this["MainWindowBounds"] = value;
            }
        }
        
        /// <summary>
        /// If the property equals <c>true</c> that you can change <c>selected value</c>
        /// of any combobox (or dropdown) by scrolling the mouse wheel on it.</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MouseWheelScrollsRadiosAndDropdowns {
            get {
                return ((bool)(this["MouseWheelScrollsRadiosAndDropdowns"]));
            }
            set {
                this["MouseWheelScrollsRadiosAndDropdowns"] = value;
            }
        }
        
        /// <summary>
        /// Unlike most flags here, this one defaults to True, so it is on for users who never
        /// changed it.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CheckForUpdatesOnStartup {
            get {
                return ((bool)(this["CheckForUpdatesOnStartup"]));
            }
            set {
                this["CheckForUpdatesOnStartup"] = value;
            }
        }
        
        /// <summary>
        /// Also defaults to True when no value has been stored.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool BackupBeforeSaving {
            get {
                return ((bool)(this["BackupBeforeSaving"]));
            }
            set {
                this["BackupBeforeSaving"] = value;
            }
        }
    }
}
