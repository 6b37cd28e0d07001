/*
 * Initialize registers no controls from the given variable definition view.
 */
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiVariableControl: AbstractDynamicUiContainer
    {
        public void Initialize(VariableDefinitionView userControl)
        {
        }
    }
}
