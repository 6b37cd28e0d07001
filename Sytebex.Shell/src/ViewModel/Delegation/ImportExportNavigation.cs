/*
 * Tracks the import/export wizard state. Each ImpExpNavigationChange request is re-sent as an
 * ImpExpWizardOpened event and then stored in a bindable NavigationState property.
 */
using GalaSoft.MvvmLight;
using Sytebex.Shell.Model;

namespace Sytebex.Shell.ViewModel.Delegation
{
    public class ImportExportNavigation : ObservableObject
    {
        public ImportExportNavigation()
        {
            Messages.Request.ImpExpNavigationChange.Register(this, ImpExpWizardChangedTask);
        }

        private ImpExpNavigationState _navigationState;

        public ImpExpNavigationState NavigationState
        {
            get { return _navigationState; }
            set { Set(() => NavigationState, ref _navigationState, value); }
        }

        private void ImpExpWizardChangedTask(ImpExpNavigationState newState)
        {
            // The event goes out before the property is set, so its listeners still read the
            // previous NavigationState.
            Messages.Event.ImpExpWizardOpened.Send(newState);
            NavigationState = newState;
        }
    }
}
