/*
 * Numbering starts at 1, so default(ReportItemType) matches no member.
 */
namespace Sytebex.UI.Reporting.Model
{
    public enum ReportItemType
    {
        Physical = 1,
        Cost = 2,
        Variable = 3,
        Ratio = 4,
    }
}
