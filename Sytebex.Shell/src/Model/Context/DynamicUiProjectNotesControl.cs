/*
 * Registers the project view's notes grid: the date as a date-time column, and user and note with
 * default options.
 */
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiProjectNotesControl : AbstractDynamicUiContainer
    {
        public void Initialize(ProjectView userControl)
        {
            RegisterDateTimeColumn(userControl.gridColumnDate);
            RegisterControl(new DynamicColumn(userControl.gridColumnUser));
            RegisterControl(new DynamicColumn(userControl.gridColumnNote));
        }
    }
}
