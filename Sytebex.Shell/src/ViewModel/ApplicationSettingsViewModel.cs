/*
 * Holds the shell's application-wide preferences in one shared view model that the UI can bind to,
 * mirroring the values in Application.Settings. GetInstance creates the object on first use, and
 * its constructor loads the current values into the backing fields. Each scalar setter calls Save
 * only when its value actually changes. Save writes every field back to Application.Settings,
 * persists it, applies it to Application.Context and broadcasts AppSettingsChanged. The two
 * recent-item collections are copied element by element in both directions rather than assigned.
 */
using System.Collections.Specialized;
using System.Linq.Expressions;
using DevExpress.LookAndFeel;
using GalaSoft.MvvmLight;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Binding;

namespace Sytebex.Shell.ViewModel
{
    public class ApplicationSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Protected, so outside code reaches the shared object through GetInstance; the locale
        /// lookup list is built before the stored settings are loaded.
        /// </summary>
        protected ApplicationSettingsViewModel()
        {
            LocaleList = new BindingProxyList<LookUpEntry<string>>(LookUpLists.LocaleList);
            LocaleList.AddPropertyDescriptors();

            InitializeSettings();
        }

        #region Enumerables for LookUps
        public BindingProxyList<LookUpEntry<string>> LocaleList { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Cached instance returned by GetInstance; null until the first call.
        /// </summary>
        private static ApplicationSettingsViewModel _staticApplicationSettingsViewModel = null;

        private string _lastProject;
        private int _maxRecentFolders = 20;
        private int _maxRecentProjects = 20;
        private string _localeName;
        private bool _openLastProjectOnStartup;
        private bool _backupBeforeSaving;
        private StringCollection _recentFolders;
        private StringCollection _recentProjects;
        private bool _restoreMainWindowBounds;
        private string _skinName;
        private bool _MouseWheelScrollsRadiosAndDropdowns;
        private bool _CheckForUpdatesOnStartup;

        public string LocaleName
        {
            get { return _localeName; }
            // Set returns true only when the new value differs from the field, so assigning the
            // current value raises no notification and does not trigger a Save.
            set { if (Set(() => LocaleName, ref _localeName, value)) Save(); }
        }

        public string SkinName
        {
            get { return _skinName; }
            set { if (Set(() => SkinName, ref _skinName, value)) Save(); }
        }

        public bool OpenLastProjectOnStartup
        {
            get { return _openLastProjectOnStartup; }
            set { if (Set(() => OpenLastProjectOnStartup, ref _openLastProjectOnStartup, value)) Save(); }
        }

        public bool BackupBeforeSaving
        {
            get { return _backupBeforeSaving; }
            set { if (Set(() => BackupBeforeSaving, ref _backupBeforeSaving, value)) Save(); }
        }

        public bool RestoreMainWindowBounds
        {
            get { return _restoreMainWindowBounds; }
            set { if (Set(() => RestoreMainWindowBounds, ref _restoreMainWindowBounds, value)) Save(); }
        }

        public bool MouseWheelScrollsRadiosAndDropdowns
        {
            get { return _MouseWheelScrollsRadiosAndDropdowns; }
            set { if (Set(() => MouseWheelScrollsRadiosAndDropdowns, ref _MouseWheelScrollsRadiosAndDropdowns, value)) Save(); }
        }

        public bool CheckForUpdatesOnStartup
        {
            get { return _CheckForUpdatesOnStartup; }
            set { if (Set(() => CheckForUpdatesOnStartup, ref _CheckForUpdatesOnStartup, value)) Save(); }
        }

        public string LastProject
        {
            get { return _lastProject; }
            set { if (Set(() => LastProject, ref _lastProject, value)) Save(); }
        }
        public int MaxRecentProjects
        {
            get { return _maxRecentProjects; }
            set { if (Set(() => MaxRecentProjects, ref _maxRecentProjects, value)) Save(); }
        }

        public int MaxRecentFolders
        {
            get { return _maxRecentFolders; }
            set { if (Set(() => MaxRecentFolders, ref _maxRecentFolders, value)) Save(); }
        }

        public StringCollection RecentFolders
        {
            get { return _recentFolders; }
            // Unlike the other properties, replacing this collection does not call Save, so the
            // change reaches Application.Settings only on the next Save.
            set { Set(() => RecentFolders, ref _recentFolders, value); }
        }

        public StringCollection RecentProjects
        {
            get { return _recentProjects; }
            set { Set(() => RecentProjects, ref _recentProjects, value); }
        }
        #endregion

        #region Declarations

        /// <summary>
        /// Lazily creates the single instance on the first call and returns that same object on
        /// every later call.
        /// </summary>
        public static ApplicationSettingsViewModel GetInstance()
        {
            return _staticApplicationSettingsViewModel ?? (_staticApplicationSettingsViewModel = new ApplicationSettingsViewModel());
        }

        /// <summary>Saves changes to disk.
        /// </summary>
        public void Save()
        {
			// The skin name is also passed to SmallUtils.SaveToRegistry, in addition to being
			// stored in Application.Settings below.
			SmallUtils.SaveToRegistry("SkinName", SkinName);
			Application.Settings.LocaleName = LocaleName;
            Application.Settings.SkinName = SkinName;
	        Application.Settings.OpenLastProjectOnStartup = OpenLastProjectOnStartup;
            Application.Settings.BackupBeforeSaving = BackupBeforeSaving;
            Application.Settings.LastProject = LastProject;
            Application.Settings.MaxRecentFolders = _maxRecentFolders;
            Application.Settings.MaxRecentProjects = _maxRecentProjects;

            // CopyStringElements skips a null destination, so missing settings collections are
            // created first; otherwise the recent lists would not be stored.
            if (Application.Settings.RecentFolders == null)
                Application.Settings.RecentFolders = new StringCollection();

            if (Application.Settings.RecentProjects == null)
                Application.Settings.RecentProjects = new StringCollection();

            CopyStringElements(_recentFolders, Application.Settings.RecentFolders);
            CopyStringElements(_recentProjects, Application.Settings.RecentProjects);

            Application.Settings.RestoreMainWindowBounds = RestoreMainWindowBounds;
            Application.Settings.MouseWheelScrollsRadiosAndDropdowns = MouseWheelScrollsRadiosAndDropdowns;
            Application.Settings.CheckForUpdatesOnStartup = CheckForUpdatesOnStartup;

            // Settings are persisted before they are applied to the running context and before
            // listeners are notified.
            Application.Settings.Save();

            ContextSettingsManager.ApplySettings(Application.Context);

            Messages.Event.AppSettingsChanged.Send(new AppSettingsChangedMessage());
        }

        /// <summary>
        /// Replaces toSc's contents with fromSc's items, keeping their order; if either argument is
        /// null, nothing changes. Example: from ["a","b"] and to ["c"] leaves to as ["a","b"]. The
        /// items are staged in an array before Clear, so the copy still works when both arguments
        /// are the same collection.
        /// </summary>
        private void CopyStringElements(StringCollection fromSc, StringCollection toSc)
        {
            if (fromSc != null && toSc != null)
            {
                var array = new string[fromSc.Count];
                fromSc.CopyTo(array, 0);
                toSc.Clear();
                toSc.AddRange(array);
            }
        }

        /// <summary>
        /// Assigns the backing fields directly rather than through the setters, so loading raises
        /// no change notifications and never calls Save.
        /// </summary>
        private void InitializeSettings()
        {
            _localeName = Application.Settings.LocaleName;
            // The skin name is taken from the active DevExpress skin, not from the stored setting.
            _skinName = UserLookAndFeel.Default.ActiveSkinName;
            _openLastProjectOnStartup = Application.Settings.OpenLastProjectOnStartup;
            _backupBeforeSaving = Application.Settings.BackupBeforeSaving;
            _lastProject = Application.Settings.LastProject;
            _maxRecentFolders = Application.Settings.MaxRecentFolders;
            _maxRecentProjects = Application.Settings.MaxRecentProjects;

            // A fresh collection per field; if the stored collection is null, it stays empty.
            _recentFolders = new StringCollection();
            CopyStringElements(Application.Settings.RecentFolders, _recentFolders);

            _recentProjects = new StringCollection();
            CopyStringElements(Application.Settings.RecentProjects, _recentProjects);

            _restoreMainWindowBounds = Application.Settings.RestoreMainWindowBounds;
            _MouseWheelScrollsRadiosAndDropdowns = Application.Settings.MouseWheelScrollsRadiosAndDropdowns;
            _CheckForUpdatesOnStartup = Application.Settings.CheckForUpdatesOnStartup;
        }
        #endregion
    }
}
