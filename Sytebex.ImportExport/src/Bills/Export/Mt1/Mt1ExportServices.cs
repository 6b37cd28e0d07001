/*
 * Runs the single step of an Mt1 bill export, writing delimited lines through CsvWriter to the
 * export's path. It does not build the definition or set the unit system; it uses the
 * ExportDefinition and Context already on the export. The untyped ProcessStep casts and routes by
 * step kind. Exceptions in the typed overload become a Failure status with the message appended to
 * Info. The type-level BillExport.Units lookup is refilled from the database before rows are
 * written.
 */
using System;
using System.IO;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Export;
using NHibernate;

namespace Sytebex.ImportExport.Bills.Export.Mt1
{
    public class Mt1ExportServices : IProcessServices
    {
        readonly INHibernateDatabase _database;

        public Mt1ExportServices(INHibernateDatabase database)
        {
            _database = database;
        }

        public void ProcessStep(IProcess process, IStep step)
        {
            // The casts run outside the try, so a process or step of the wrong type throws to the
            // caller instead of being recorded.
            ProcessStep((Mt1Export)process, (Mt1ExportStep)step);
        }

        public void ProcessStep(Mt1Export export, Mt1ExportStep step)
        {
            try
            {
                switch (step.Step)
                {
                    case Mt1ExportSteps.Export:
                        Export(export, step);
                        break;
                    default:
                        // Any step value other than Export ends here and becomes a Failure through
                        // the catch.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                step.Status = StepStatus.Failure;
                // Appends so earlier Info text is kept; a null Info gives a result starting with
                // the newline.
                step.Info = step.Info + Environment.NewLine + ex.Message;
            }
        }

        void Export(Mt1Export export, Mt1ExportStep step)
        {
            // Nothing here builds ExportDefinition; it is dereferenced below, so it must be set on
            // the export before this step runs.
            string path = export.Path;

            File.Delete(path);

            var fields = export.ExportDefinition.Fields.OrderBy(x => x.FileField.Ordinal);
            var context = export.Context;
            using (var connection = _database.OpenConnection())
            {
                using (ISession session = _database.SessionFactory.OpenSession(connection))
                {
                    using (var writer = new StreamWriter(path))
                    {
                        var units = session.QueryOver<Unit>().List();
                        // Cleared before refilling so ids from an earlier export do not collide
                        // with this load.
                        BillExport.Units.Clear();
                        units.ToList().ForEach(x => BillExport.Units.Add(x.Id, x));

                        var csvWriter = new CsvWriter(writer)
                            {
                                Delimiter = export.ExportDefinition.Delimiter, 
                                TextQualifier = export.ExportDefinition.TextQualifier
                            };

                        // Any positive FirstDataRow writes exactly one header line, whether it is
                        // 1 or 5; 0 writes none.
                        if (export.ExportDefinition.FirstDataRow > 0)
                        {
                            var headerRow = fields.Select(x => x.FileField.Name);
                            csvWriter.WriteLine(headerRow);
                        }

                        foreach (var meter in export.Meters)
                        {
                            // Only the passed meter's Id is used; the reload in this session gives
                            // access to its Bills.
                            Meter newmeter = session.Load<Meter>(meter.Id);

                            for (int i = 0; i < newmeter.Bills.Count; i++)
                            {
                                var bill = newmeter.Bills[i];

                                // One line per bill, one value per field in ordinal order.
                                var dataLine = fields.ToList().Select(x => FieldExporter.Export<Bill>(x, bill, context));
                                csvWriter.WriteLine(dataLine);
                            }

                            // Flushing per meter writes that meter's lines out before the next is
                            // loaded.
                            writer.Flush();
                        }

                        writer.Close();
                    }
                }
            }
            // The count is of meters, not bills, and includes meters without bills.
            step.Status = StepStatus.Success;
            step.Info = string.Format("{0} meter(s) are exported to {1}", export.Meters.Count, export.Path);
        }
    }
}
