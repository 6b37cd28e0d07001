/*
 * Refreshes unit-dependent UI through the WinForms container when the unit system or the project
 * changes. A unit-system message supplies its own project settings, while a project change uses
 * the cached settings.
 */
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.Utils;

namespace Sytebex.Shell.Service
{
    public class UiUnitConverter
    {
        public UiUnitConverter()
        {
            Messages.Event.UnitSystemChanged.Register(this, UnitSystemChangedTask);
            Messages.Event.ProjectChanged.Register(this, ProjectChangedTask);
        }

        private void UnitSystemChangedTask(UnitSystemChangedMessage msg)
        {
            Application.WinFormsContainer.UpdateDynamicUi(msg.ProjectSettings);
        }

        private void ProjectChangedTask(string dummy)
        {
            Application.WinFormsContainer.UpdateDynamicUi(CacheManager.ProjectSettings);
        }
    }
}
