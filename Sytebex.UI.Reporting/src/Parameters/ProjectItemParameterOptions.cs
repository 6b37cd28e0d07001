/*
 * OneItem, ManyItems and AllItems; OneItem is zero and so the default.
 */
namespace Sytebex.UI.Reporting.Parameters
{
    public enum ProjectItemParameterOptions
    {
        OneItem,
        ManyItems,
        AllItems,
    }
}
