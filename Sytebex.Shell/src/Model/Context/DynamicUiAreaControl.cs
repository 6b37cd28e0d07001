/*
 * Registers the area grid's columns with the dynamic UI base. The effective date is registered as
 * a date-time column. Square area uses the area unit with the parenthesis postfix option. Weekly
 * hours, workers and PC count use the default numeric display format. The two percentage columns
 * use default options.
 */
using DevExpress.Utils;
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiAreaControl : AbstractDynamicUiContainer
    {
        public void Initialize(AreaView userControl)
        {
            RegisterDateTimeColumn(userControl.gridColumnEffectiveDate);
            RegisterControl(new DynamicColumn(userControl.gridColumnSquareArea) { Options = DynamicColumn.Mode.PostfixInParenthesis, Unit = DynamicUiControlUnitMode.AreaUnit });
            RegisterControl(new DynamicColumn(userControl.gridColumnPercentConditioned));
            RegisterControl(new DynamicColumn(userControl.gridColumnPercentHeated));
            RegisterControl(new DynamicColumn(userControl.gridColumnWeeklyOperationHours) { Options = DynamicColumn.Mode.DefaultNumericDisplayFormat });
            RegisterControl(new DynamicColumn(userControl.gridColumnWorkersOnMainShift) { Options = DynamicColumn.Mode.DefaultNumericDisplayFormat });
            RegisterControl(new DynamicColumn(userControl.gridColumnNumberOfPC) { Options = DynamicColumn.Mode.DefaultNumericDisplayFormat });
        }
    }
}
