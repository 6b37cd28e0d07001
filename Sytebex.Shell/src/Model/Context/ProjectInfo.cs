/*
 * Observable record of the open project's name, path, and open, new and dirty flags. Every setter
 * goes through MVVM Light's Set, so listeners are notified only when a value actually changes. The
 * strings start empty rather than null, and all flags start false.
 */
using GalaSoft.MvvmLight;
using Sytebex.Data.Infrastructure;
using Sytebex.Data.Jobs;

namespace Sytebex.Shell.Model.Context
{
    public class ProjectInfo : ObservableObject
    {
        private string _projectName = "";
        private string _projectPath = "";
        private bool _isNewProject = false;
        private bool _isProjectOpened = false;
        private bool _isDirty = false;
        
        public string ProjectName
        {
            get { return _projectName; }
            set {Set(() => ProjectName, ref _projectName, value);}
        }

        public string ProjectPath
        {
            get { return _projectPath; }
            set { Set(() => ProjectPath, ref _projectPath, value);}
        }

        public bool IsProjectOpened
        {
            get { return _isProjectOpened; }
            set { Set(() => IsProjectOpened, ref _isProjectOpened, value); }
        }

        public bool IsDirty
        {
            get { return _isDirty; }
            set { Set(() => IsDirty, ref _isDirty, value); }
        }

        public bool IsNewProject
        {
            get { return _isNewProject; }
            set { Set(() => IsNewProject, ref _isNewProject, value); }
        }
    }
}
