/*
 * A report item tagged ReportItemType.Variable by its constructor, holding a data-model Variable
 * and a Unit.
 */
using Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.Model
{
    public class VariableItem : Item
    {
        public VariableItem()
        {
            this.ReportItemType = ReportItemType.Variable;
        }

        public Variable Variable { get; set; }
        public Unit Unit { get; set; }
    }
}
