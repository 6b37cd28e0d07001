/*
 * Four cost categories with implicit values zero through three.
 */
namespace Sytebex.UI.Reporting.Model
{
    public enum CostType
    {
        Credit,
        Misc,
        Tax,
        Total,
    }
}
