/*
 * Base for import processes, holding the source file path and a per-import context; each new
 * import gets its own context, whose unit system starts as SI.
 */
namespace Sytebex.ImportExport.Import
{
    using Data.ImportExport;
    using Data.Model;

    public abstract class Import : IProcess
    {
        protected Import()
        {
            Context = new ImportContext();
        }

        public string Path { get; set; }

        public ImportContext Context { get; set; }
    }
    
    /// <summary>
    /// Mirrors ExportContext on the import side.
    /// </summary>
    public class ImportContext
    {
        public ImportContext()
        {
            UnitSystem = UnitSystem.Si;
        }

        public UnitSystem UnitSystem { get; set; }
    }
}
