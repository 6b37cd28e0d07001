/*
 * Builds a bill export definition from a saved template. It first copies the template's file
 * settings, then turns each mapping, in ordinal order, into a field map. Each map pairs a
 * predefined bill export field with the file column's heading, format, fixed text and required
 * flag.
 */
using System;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Templates;
using Sytebex.ImportExport.Export;
using Sytebex.Data.Model;
using System.Linq;

namespace Sytebex.ImportExport.Bills.Export
{
    public static class BillExportServices
    {
        public static BillExportDefinition CreateBillExportDefinition(Template template)
        {
            // Only export templates are accepted; any other template stops the build with a
            // general exception before anything is created.
            if (!template.IsExport) throw new Exception("The template can not be used for export.");

            var exportDefinition = new BillExportDefinition
                                       {
                                           Description = template.Description,
                                           Delimiter = template.Delimiter,
                                           TextQualifier = template.TextQualifier,
                                           FirstDataRow = template.FisrtDataRow
                                       };

            // Sorting by Ordinal makes the order of Fields follow column order, whatever order the
            // mappings are stored in.
            foreach (var mapping in template.Mappings.OrderBy(x => x.Ordinal))
            {
                // The cast expects each mapping of the template to hold a BillField; any other
                // field type throws an invalid cast exception.
                var field = (BillField)mapping.Field;

                // Single throws if no bill export field, or more than one, has the mapping's field
                // type, so each field type must appear exactly once in BillExport.ExportFields.
                var map = new ExportFieldMap<Data.Model.Bill>
                              {
                                  ExportField =
                                      BillExport.ExportFields.Single(x => x.FieldType == field.FieldType),
                                  FileField = new FileField
                                                  {
				                                      Name = mapping.Heading,
				                                      Ordinal = mapping.Ordinal,
				                                      Format = mapping.Format,
				                                      FixedText = mapping.FixedText,
				                                      IsRequired = mapping.IsRequired
			                                    }
                              };

                exportDefinition.Fields.Add(map);
            }

            return exportDefinition;
        }
    }
}
