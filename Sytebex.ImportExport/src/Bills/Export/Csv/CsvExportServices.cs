/*
 * Runs the single step of a CSV bill export. It builds the export definition from the template,
 * then writes header lines and one delimited line per bill of each selected meter to the export's
 * path. The untyped ProcessStep casts to the CSV types and routes by step kind. Exceptions inside
 * the typed overload are caught and recorded on the step as Failure, so callers read the outcome
 * from the step. Export refills the type-level BillExport.Units lookup from the database before
 * any bill is formatted.
 */
using System;
using System.IO;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Export;
using NHibernate;

namespace Sytebex.ImportExport.Bills.Export.Csv
{
    public class CsvExportServices : IProcessServices
    {
        readonly INHibernateDatabase _database;

        public CsvExportServices(INHibernateDatabase database)
        {
            _database = database;
        }

        public void ProcessStep(IProcess process, IStep step)
        {
            // The casts run outside the try in the typed overload, so a process or step of the
            // wrong type throws to the caller instead of being recorded on the step.
            ProcessStep((CsvExport)process, (CsvExportStep)step);
        }

        public void ProcessStep(CsvExport export, CsvExportStep step)
        {
            try
            {
                switch (step.Step)
                {
                    case CsvExportSteps.Export:
                        Export(export, step);
                        break;
                    default:
                        // Any step value other than Export ends here and is turned into a Failure
                        // by the catch below.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                step.Status = StepStatus.Failure;
                // Appends so earlier Info text is kept; when Info is null the result starts with
                // the newline.
                step.Info = step.Info + Environment.NewLine + ex.Message;
            }
        }

        void Export(CsvExport export, CsvExportStep step)
        {
            // The definition is rebuilt from the template on every run, replacing any
            // ExportDefinition set beforehand; the next line dereferences Template, so a null
            // Template fails there at the latest.
            export.ExportDefinition = BillExportServices.CreateBillExportDefinition(export.Template);
            export.Context.UnitSystem = export.Template.UnitSystem;
            string path = export.Path;

            // File.Delete does not throw when the file is absent, so a first export to a new path
            // proceeds.
            File.Delete(path);

            // Fields are sorted by ordinal once here, so header names and data cells line up
            // position by position.
            var fields = export.ExportDefinition.Fields.OrderBy(x => x.FileField.Ordinal);
            var context = export.Context;
            using (var connection = _database.OpenConnection())
            {
                using (ISession session = _database.SessionFactory.OpenSession(connection))
                {
                    using (var writer = new StreamWriter(path))
                    {
                        var units = session.QueryOver<Unit>().List();
                        // Cleared before refilling so ids loaded by an earlier export do not
                        // collide with this load.
                        BillExport.Units.Clear();
                        units.ToList().ForEach(x => BillExport.Units.Add(x.Id, x));

                        var csvWriter = new CsvWriter(writer)
                        {
                            Delimiter = export.ExportDefinition.Delimiter,
                            TextQualifier = export.ExportDefinition.TextQualifier
                        };

                        // FirstDataRow is used as a count of header lines: with 2 the row of field
                        // names is written twice, and with 0 no header is written.
                        if (export.ExportDefinition.FirstDataRow > 0)
                        {
                            var headerRow = fields.Select(x => x.FileField.Name);
                            for (int i = 0; i < export.ExportDefinition.FirstDataRow; i++)
                            {
                                csvWriter.WriteLine(headerRow);      
                            }
                            
                        }

                        foreach (var meter in export.Meters)
                        {
                            // Only the Id of the passed meter is used; the meter is reloaded in
                            // this session so its Bills collection can be read through it.
                            Meter newmeter = session.Load<Meter>(meter.Id);

                            for (int i = 0; i < newmeter.Bills.Count; i++)
                            {
                                var bill = newmeter.Bills[i];

                                // Each bill becomes one line with one value per ordered field,
                                // formatted by FieldExporter with the context whose UnitSystem was
                                // set above.
                                var dataLine = fields.ToList().Select(x => FieldExporter.Export<Bill>(x, bill, context));
                                csvWriter.WriteLine(dataLine);
                            }

                            // Flushing per meter pushes that meter's lines to the file before the
                            // next meter is loaded.
                            writer.Flush();
                        }

                        writer.Close();
                    }
                }
            }
            // Reached only when nothing threw; the count is of meters, not bills, so meters with
            // no bills are counted too.
            step.Status = StepStatus.Success;
            step.Info = string.Format("{0} meter(s) are exported to {1}", export.Meters.Count, export.Path);
        }
    }
}
