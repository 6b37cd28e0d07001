/*
 * Builds a tree data manager bound to this view model and an operations object that works through
 * that manager, and exposes both for binding.
 */
using GalaSoft.MvvmLight;
using Sytebex.Shell.ViewModel.Delegation;

namespace Sytebex.Shell.ViewModel
{
    public class ProjectTreeViewModel : ViewModelBase
    {
        public ProjectTreeViewModel()
        {
            ProjectTreeDataManager = new ProjectTreeDataManager(this);
            ProjectTreeOperations = new ProjectTreeOperations(ProjectTreeDataManager);
        }

        public ProjectTreeDataManager ProjectTreeDataManager { get; private set; }

        public ProjectTreeOperations ProjectTreeOperations { get; private set; }
    }
}
