/*
 * Base for export processes; each new export gets its own context, whose unit system starts as SI.
 */
namespace Sytebex.ImportExport.Export
{
    using Data.ImportExport;

    public abstract class Export : IProcess
    {
        protected Export()
        {
            Context = new ExportContext();
        }

        public ExportContext Context { get; set; }
    }
}
