/*
 * Builds an import definition for bill rows from a template, and refuses templates not flagged for
 * import. The template's delimiter, text qualifier, description and first data row are copied
 * across. Each template mapping then becomes a field map that pairs a bill import field, matched
 * by field type, with the file column's heading, position, format, fixed text and required flag.
 */
namespace Sytebex.ImportExport.Bills.Import
{
    using System;
    using System.Linq;
    using Sytebex.ImportExport.Import;
    using Sytebex.ImportExport.Templates;

    public static class BillImportServices
    {
        public static ImportDefinition<BillImportRow> CreateBillImportDefinition(Template template)
        {
            // Templates not marked for import are refused before any mapping is built.
            if (template.IsImport == false) throw new Exception("The template can not be used for import.");

            // Columns are matched by heading only when data starts after row 0 and headings are
            // not ignored: FisrtDataRow 1 with headings used gives Headers, while FisrtDataRow 0
            // gives Ordinal.
            var importDefinition = new ImportDefinition<BillImportRow>()
            {
                Description = template.Description,
                Delimiter = template.Delimiter,
                TextQualifier = template.TextQualifier,
                FirstDataRow = template.FisrtDataRow,
                MapType = template.FisrtDataRow > 0 &&
                          template.IgnoreHeadings == false
                    ? MapType.Headers
                    : MapType.Ordinal
            };

            // Maps are added in column order, so Fields lists columns left to right.
            var mapping = template.Mappings.OrderBy(x => x.Ordinal);

            foreach (var map in mapping)
            {
                // Every mapped field must be a BillField; any other type throws here.
                var field = (BillField)map.Field;

                // Single throws unless exactly one entry in ImportFields has the field's type.
                var definition = new ImportFieldMap<BillImportRow>()
                {
                    ImportField =
                        BillImport.ImportFields.Single(x => x.FieldType == field.FieldType),
                    FileField = new FileField
                    {
                        Name = map.Heading,
                        Ordinal = map.Ordinal,
                        Format = map.Format,
                        FixedText = map.FixedText,
                        IsRequired = map.IsRequired
                    }
                    
                };

                importDefinition.Fields.Add(definition);
            }

            return importDefinition;
        }
    }
}
