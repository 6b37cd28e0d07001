/*
 * Two enums: ColorItemType, numbered 1 to 4, and ReportSortOrder, numbered 0 to 1.
 */
namespace Sytebex.Data.Model.Enums
{
    public enum ColorItemType
    {
        Year = 1,
        Item = 2,
        Scenario = 3,
        Utility = 4
    }

    public enum ReportSortOrder
    {
        Alphabetical = 0,
        AsInTreeStructure = 1
    }
}
