/*
 * Registers the meter grid's columns with the dynamic UI base. The reporting month is registered
 * as a month column, and the period start and end as date-time columns. The total, misc, credit
 * and tax columns get both the currency-symbol and currency-display-format options.
 */
using Sytebex.Shell.View;
using Sytebex.Shell.View.DynamicUi;

namespace Sytebex.Shell.Model.Context
{
    public class DynamicUiMeterControl : AbstractDynamicUiContainer
    {
        public void Initialize(MeterView userControl)
        {
            RegisterMonthColumn(userControl.bandedGridColumnReportingMonth);
            RegisterDateTimeColumn(userControl.bandedGridColumnPeriodStart);
            RegisterDateTimeColumn(userControl.bandedGridColumnPeriodEnd);

            // Options is a flag set here, so OR-ing the two modes makes the column get both.
            RegisterControl(new DynamicColumn(userControl.bandedGridColumnTotal) { Options = DynamicColumn.Mode.CurrencySymbol | DynamicColumn.Mode.CurrencyDisplayFormat });
            RegisterControl(new DynamicColumn(userControl.bandedGridColumnMisc) { Options = DynamicColumn.Mode.CurrencySymbol | DynamicColumn.Mode.CurrencyDisplayFormat });
            RegisterControl(new DynamicColumn(userControl.bandedGridColumnCredit) { Options = DynamicColumn.Mode.CurrencySymbol | DynamicColumn.Mode.CurrencyDisplayFormat });
            RegisterControl(new DynamicColumn(userControl.bandedGridColumnTax) { Options = DynamicColumn.Mode.CurrencySymbol | DynamicColumn.Mode.CurrencyDisplayFormat });
        }
    }
}
