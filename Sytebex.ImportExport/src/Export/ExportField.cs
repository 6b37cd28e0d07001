/*
 * Describes one exportable value: its field type, name and CLR type, plus a delegate that pulls
 * the value from a source object using the export context.
 */
namespace Sytebex.ImportExport.Export
{
    using System;
    using Data.ImportExport;

    public class ExportField<T>
    {
        public BillImportExportFieldType FieldType { get; set; }
        public string Name { get; set; }
        public Type Type { get; set; }
        public delegate object GetValueDelegate(T source, ExportContext context);
        public GetValueDelegate GetValue { get; set; }
        /// <summary>
        /// FieldExporter uses this to pick a default format when the file field gives none.
        /// </summary>
        public ProcessingMethod ProcessingMethod { get; set; }
    }
}
