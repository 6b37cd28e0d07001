/*
 * Registers the project view's event grid: the date as a date-time column, and user, note and
 * description as dynamic columns with default options.
 */
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiProjectEventsControl : AbstractDynamicUiContainer
    {
        public void Initialize(ProjectView userControl)
        {
            RegisterDateTimeColumn(userControl.eventGridColumnDate);
            RegisterControl(new DynamicColumn(userControl.eventGridColumnUser));
            RegisterControl(new DynamicColumn(userControl.eventGridColumnNote));
            RegisterControl(new DynamicColumn(userControl.eventGridColumnDescription));
        }
    }
}
