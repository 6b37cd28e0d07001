/*
 * Read-only contract exposing long text, short text and a ReportItemType.
 */
namespace Sytebex.UI.Reporting.Model
{
    public interface IItem
    {
        string LongText { get; }

        string ShortText { get; }

        ReportItemType ReportItemType { get; }
    }
}
