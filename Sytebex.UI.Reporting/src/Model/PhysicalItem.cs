/*
 * A report item tagged ReportItemType.Physical by its constructor, carrying utility base type,
 * utility type, Tou type, Tou period and a Unit.
 */
using Sytebex.Data.Model;

namespace Sytebex.UI.Reporting.Model
{
    public class PhysicalItem : Item
    {
        public PhysicalItem()
        {
            this.ReportItemType = ReportItemType.Physical;
        }

        public UtilityBaseType UtilityBaseType { get; set; }
        public UtilityType UtilityType { get; set; }
        public TouType TouType { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public Unit Unit { get; set; }
    }
}
