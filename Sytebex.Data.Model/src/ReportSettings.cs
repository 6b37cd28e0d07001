/*
 * Stores named settings for a report definition as an opaque byte array.
 */
namespace Sytebex.Data.Model
{
    public class ReportSettings : EqualableRecord<ReportSettings>
    {
        public virtual ReportDefinition ReportDefinition { get; set; }
        public virtual string Name { get; set; }
        public virtual byte[] SettingsData { get; set; }
    }
}
