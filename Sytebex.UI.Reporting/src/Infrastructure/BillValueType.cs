/*
 * Two unannotated choices, Cost and Quantity, valued zero and one.
 */
namespace Sytebex.UI.Reporting.Infrastructure
{
    public enum BillValueType
    {
        Cost,
        Quantity,
    }
}
