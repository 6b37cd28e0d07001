/*
 * Keeps recently used project files and folders in the application settings and mirrors them into
 * two tree roots for display. Open and save request messages, registered in the constructor, feed
 * AddRecentProject. It moves the path and its folder to the front of the stored lists, saves only
 * when an order changed, and rebuilds the trees. RemoveRecentItem edits the same stored lists,
 * saves and rebuilds as well. The trees are changed only by RefreshRecentEntities, which rebuilds
 * them from the settings and shows just the entries whose file or folder still exists on disk.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Model.Observable;

namespace Sytebex.Shell.ViewModel
{
    /// <summary>
    /// Recent entities handler
    /// </summary>
    public class RecentViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private readonly ApplicationSettingsViewModel _settingsModel;
        public TreeItemWrapper RecentDocsRoot;
        public TreeItemWrapper RecentFoldersRoot;
        /// <summary>
        /// Suffixes for project entries: "|1" goes with a project opened in place and "|0" with one
        /// opened normally. The empty entry lets removal also match a bare path. Refresh strips the
        /// two-character suffixes before checking the file.
        /// </summary>
        public static string[] InPlaceExt = new[] { "|0", "|1", "" };

        /// <summary>
        /// Recent entities handler constructor
        /// </summary>
        public RecentViewModel() {
            Messages.Request.OpenProject.Register(this, OpenProjectTask);
            Messages.Request.SaveProject.Register(this, SaveProjectTask);
            // Root ids 0 and 1 stay below the child ids, which start at 101 in
            // RefreshRecentEntities.
            RecentDocsRoot = TreeItemWrapper.CreateRootInstance();
            RecentDocsRoot.ItemId = 0;

            RecentFoldersRoot = TreeItemWrapper.CreateRootInstance();
            RecentFoldersRoot.ItemId = 1;

            _settingsModel = ApplicationSettingsViewModel.GetInstance();
            RefreshRecentEntities();
        }

        /// <summary>
        /// Removes recent entities
        /// </summary>
        /// <param name="isProject">Is it project?</param>
        /// <param name="itemName">Path to item</param>
        /// <param name="allItems">Remove all recent items?</param>
        public void RemoveRecentItem(bool isProject, string itemName, bool allItems) {
            if (allItems) {
                if (isProject) {
                    _settingsModel.RecentProjects.Clear();
                } else {
                    _settingsModel.RecentFolders.Clear();
                }
            }
            else {
                if (isProject) {
                    // Entries may be stored bare or with either suffix, so all three forms are
                    // removed: "x" removes "x|0", "x|1" and "x".
                    foreach (var ext in InPlaceExt) {
                        _settingsModel.RecentProjects.Remove(itemName + ext);
                    }
                } else {
                    _settingsModel.RecentFolders.Remove(itemName);
                }
            }
            // Saves even when nothing matched, then rebuilds the trees from the changed lists.
            _settingsModel.Save();
            RefreshRecentEntities();
        }

        /// <summary>
        /// Moves pathToFile to index 0 and returns true, or returns false when it is already first.
        /// For [b, a], adding a gives [a, b] and true; adding b to [b, a] returns false and leaves
        /// the list unchanged.
        /// </summary>
        private bool AddRecentProjectIfNeeded (StringCollection strs, string pathToFile) {
            if (strs.Contains(pathToFile)) {
                if (strs.IndexOf(pathToFile) != 0) {
                    strs.Remove(pathToFile);
                } else {
                    return false;
                }
            }
            strs.Insert(0, pathToFile);
            return true;

        }

        private void AddRecentProject(string pathToFile, bool openInPlace) {

            if (string.IsNullOrEmpty(pathToFile)) {
                return;
            }

            // Exceptions from the path handling, such as FileInfo rejecting the path, or from
            // saving are caught here, so the message handler returns normally.
            try {
                // The suffix goes only into LastProject; the recent project list itself receives
                // the bare path.
                var ext = openInPlace ? InPlaceExt[1] : InPlaceExt[0];
                var fileInfo = new FileInfo(pathToFile);
                var loaderPathToFile = pathToFile + ext;
                _settingsModel.LastProject = loaderPathToFile;

                bool settingsChanged = AddRecentProjectIfNeeded(_settingsModel.RecentProjects, pathToFile);
                // The folder call sits on the left of || so it still runs when the project list
                // already changed; it records the file's parent directory.
                settingsChanged = AddRecentProjectIfNeeded(_settingsModel.RecentFolders,fileInfo.DirectoryName) || settingsChanged;

                if (settingsChanged) {
                    _settingsModel.Save();
                    RefreshRecentEntities();
                }
            } catch (System.Exception) {
            }
        }
        private void SaveProjectTask(SaveProjectMessage msg) { AddRecentProject(msg.PathToFile,false);}
        private void OpenProjectTask(OpenProjectMessage msg) { 
            AddRecentProject(msg.PathToFile,msg.IsOpenInPlace);
        }

        private void RefreshRecentEntities() {
            RecentDocsRoot.Children = new ObservableCollection<TreeItemWrapper>();
            RecentFoldersRoot.Children = new ObservableCollection<TreeItemWrapper>();
            // Child ids continue across both trees: with three shown projects and two shown
            // folders, projects get 101–103 and folders 104–105.
            var itemId = 100;
            int idx = 0;

            foreach (var path in _settingsModel.RecentProjects) {
                // Strips a trailing "|0" or "|1" (two characters) so File.Exists sees the real
                // path.
                var adjustedPath = (path.EndsWith(InPlaceExt[0]) || path.EndsWith(InPlaceExt[1]))  ? path.Remove(path.Length - 2) : path;
                if (!string.IsNullOrEmpty(adjustedPath) && File.Exists(adjustedPath)) {
                    var ttiw = new TreeItemWrapper(++itemId, typeof(string),
                        adjustedPath, RecentDocsRoot, null) {
                            ImageIndex = 0
                        };
                    RecentDocsRoot.Children.Add(ttiw);
                    idx++;
                    // Only entries that exist count toward the limit, so a missing file is skipped
                    // without using a slot.
                    if (idx >= _settingsModel.MaxRecentProjects) {
                        break;
                    }
                }
            }
            idx = 0;
            foreach (var path in _settingsModel.RecentFolders)
            {
                if (!string.IsNullOrEmpty(path) && Directory.Exists(path)) {
                    var ttiw = new TreeItemWrapper(++itemId, typeof(string),
                        path, RecentFoldersRoot, null) {
                            ImageIndex = 1
                        };
                    RecentFoldersRoot.Children.Add(ttiw);
                    idx++;
                    if (idx >= _settingsModel.MaxRecentFolders) {
                        break;
                    }
                }
            }
            RaisePropertyChanged("TreeModel");
        }
    }
}
