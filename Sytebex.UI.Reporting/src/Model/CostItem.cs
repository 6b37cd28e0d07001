/*
 * A report item tagged ReportItemType.Cost by its constructor, carrying a cost type plus the
 * utility base type, utility type, Tou type and Tou period.
 */
using Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.Model
{
    public class CostItem : Item
    {
        public CostItem()
        {
            this.ReportItemType = ReportItemType.Cost;
        }

        public CostType CostType { get; set; }
        public UtilityBaseType UtilityBaseType { get; set; }
        public UtilityType UtilityType { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
    }
}
