/*
 * A Ratio-tagged item pairing a numerator and denominator, each any IItem, including another
 * ratio.
 */
namespace Sytebex.UI.Reporting.Model
{
    public class RatioItem : Item
    {
        public RatioItem()
        {
            this.ReportItemType = ReportItemType.Ratio;
        }
        public IItem Numerator { get; set; }
        public IItem Denominator { get; set; }
    }
}
