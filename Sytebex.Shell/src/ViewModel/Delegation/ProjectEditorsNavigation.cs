/*
 * Holds the current project editor state as a bindable property. From construction onward, every
 * EditorNavigationStateChange request copies its EntityType into NavigationState, which raises
 * change notification through Set.
 */
using GalaSoft.MvvmLight;
using Sytebex.Shell.Model;
using Sytebex.Shell.Model.Message;

namespace Sytebex.Shell.ViewModel.Delegation
{
    /// <summary>
    /// Holds which project editor is shown; NavigationState is set directly or by message.
    /// </summary>
    public class ProjectEditorsNavigation : ObservableObject
    {
        private EditorNavigationState _navigationState;

        public ProjectEditorsNavigation()
        {
            // Registering in the constructor means requests sent before this instance exists are
            // never seen.
            Messages.Request.EditorNavigationStateChange.Register(this, EditorChanged);
        }

        public EditorNavigationState NavigationState
        {
            get { return _navigationState; }
            set { Set(() => NavigationState, ref _navigationState, value); }
        }

        private void EditorChanged(EditorNavigationStateChangeMessage info)
        {
            NavigationState = info.EntityType;
        }
    }
}
