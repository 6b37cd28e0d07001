/*
 * Stores a report's output bytes with the definitions it was saved under.
 */
namespace Sytebex.Data.Model
{
    public class SavedReport : EqualableRecord<SavedReport>
    {
        public virtual ReportDefinition SavingDefinition { get; set; }
        public virtual ReportDefinition ReportDefinition { get; set; }
        public virtual byte[] ReportData { get; set; }
    }
}
