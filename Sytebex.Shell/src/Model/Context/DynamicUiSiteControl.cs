/*
 * Registers the site view's current-floor-area label, with the area unit in parentheses, and its
 * text editor with the area unit.
 */
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiSiteControl : AbstractDynamicUiContainer
    {
        public void Initialize(SiteView userControl)
        {
            RegisterControl(new DynamicLabel(userControl.labelControlCurrentFloorArea) { Options = DynamicLabel.Mode.PostfixInParenthesis, Unit = DynamicUiControlUnitMode.AreaUnit });
            RegisterControl(new DynamicTextEdit(userControl._currentFloorArea) { Unit = DynamicUiControlUnitMode.AreaUnit });
        }
    }
}
