/*
 * Base report item whose texts and type tag can be set only from within its class hierarchy.
 */
namespace Sytebex.UI.Reporting.Model
{
    public class Item : IItem
    {
        public string LongText { get; protected set; }
        public string ShortText { get; protected set; }
        public ReportItemType ReportItemType { get; protected set; }
    }
}
