using GalaSoft.MvvmLight;
using Sytebex.Shell.Model;

namespace Sytebex.Shell.ViewModel.Delegation
{
    /// <summary>
    /// Holds the main window's top-level and section navigation state.
    /// </summary>
    public class MainWindowNavigation : ObservableObject
    {
        public MainWindowNavigation()
        {
            // The initial state depends on whether a project is already open when this is created:
            // the project page if open, the welcome page otherwise.
            MainNavigationState = Application.Context.ProjectInfo.IsProjectOpened
                ? MainNavigationState.ProjectPage
                : MainNavigationState.WelcomePage;
        }

        private MainNavigationState _mainNavigationState;

        public MainNavigationState MainNavigationState
        {
            get
            {
                return _mainNavigationState;
            }
            set
            {
                Set(() => MainNavigationState, ref _mainNavigationState, value);
            }
        }

        private SectionNavigationState _navigationState;

        public SectionNavigationState NavigationState
        {
            get { return _navigationState; }
            set { Set(() => NavigationState, ref _navigationState, value); }
        }
    }
}
