/*
 * Holds settings used during an export; the unit system starts as SI until a caller changes it.
 */
namespace Sytebex.ImportExport.Export
{
    using Sytebex.Data.Model;

    public class ExportContext
    {
        public ExportContext()
        {
            UnitSystem = UnitSystem.Si;
        }

        public UnitSystem UnitSystem { get; set; }
    }
}
