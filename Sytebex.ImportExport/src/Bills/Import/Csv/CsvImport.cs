/*
 * Runs a CSV bill import as a sequence of steps that share state on a CsvImport instance.
 * CsvImportServices.ProcessStep dispatches on the step kind. Parse reads and validates rows from
 * each file and groups them into meters, Match pairs those meters with existing ones, and Import
 * saves them through jobs. The steps must run in that order because each reads what the previous
 * one stored on the import. Each step reports its outcome through Status and Info, and any
 * exception becomes a Failure with the message appended to Info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Templates;

namespace Sytebex.ImportExport.Bills.Import.Csv
{
    /// <summary>
    /// Holds the template, definition, parsed rows and grouped meters that are carried between
    /// steps.
    /// </summary>
    public class CsvImport : Sytebex.ImportExport.Import.Import
    {
        public CsvImport()
        {
            // ImportMeters starts as an empty list while ImportRows starts null. Parse relies on
            // that null to know it is reading the first file.
            ImportMeters = new List<ImportMeter>();
        }

        public Template Template { get; set; }

        public ImportDefinition<BillImportRow> ImportDefinition { get; set; }

        public IList<BillImportRow> ImportRows { get; set; }

        public IList<ImportMeter> ImportMeters { get; set; }

        /// <summary>
        /// Creates a fresh step record of the given kind. It is used for sub-steps whose results
        /// are merged into the caller's step.
        /// </summary>
        public CsvImportStep NewStep(CsvImportSteps step)
        {
            return new CsvImportStep
                       {
                           Step = step
                       };
        }
    }

    public class CsvImportServices : Data.ImportExport.IProcessServices
    {
        private readonly IDatabaseServices _services;

        public CsvImportServices(IDatabaseServices services)
        {
            _services = services;
        }

        public void ProcessStep(Data.ImportExport.IProcess process, Data.ImportExport.IStep step)
        {
            // Casts to the CSV types. A process or step of another type throws
            // InvalidCastException here, outside the try below.
            ProcessStep((CsvImport)process, (CsvImportStep)step);
        }

        public void ProcessStep(CsvImport import, CsvImportStep step)
        {
            try
            {
                // Utilities and units are reloaded from the database and keyed by Id on every
                // step, though only Parse uses them. A duplicate Id makes ToDictionary throw,
                // which ends as a Failure step.
                DbRootData dbRootData = new DbRootData
                                            {
                                               Utilities = _services.GetAllUtilities().ToDictionary(x => x.Id),
                                               AllUnits = _services.GetAllUnits().ToDictionary(x => x.Id)
                                            };

                switch (step.Step)
                {
                    case CsvImportSteps.Parse:
                        this.Parse(import, step, dbRootData);

                        // Meters are grouped only if parsing did not fail. A Warning still
                        // proceeds.
                        if (step.Status == StepStatus.Failure)
                        {
                            return;
                        }

                        // Meter grouping reports into its own step, which is then merged into this
                        // one.
                        CsvImportStep subStep = import.NewStep(CsvImportSteps.Parse);
                        this.ParseMeters(import, subStep);
                        step.Merge(subStep);
                        break;
                    case CsvImportSteps.Match:
                        this.MatchMeters(import, step);
                        break;
                    case CsvImportSteps.Import:
                        this.Import(import, step);
                        break;
                    default:
                        // An unknown step kind throws, and the catch below turns it into a
                        // Failure.
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception e)
            {
                // Info is appended to, so any text the step had already set is kept.
                step.Status = StepStatus.Failure;
                step.Info += Environment.NewLine + e.Message;
            }
        }

        private void Parse(CsvImport import, CsvImportStep step, DbRootData dbRootData)
        {
            import.ImportDefinition = BillImportServices.CreateBillImportDefinition(import.Template);
            import.Context.UnitSystem = import.Template.UnitSystem;

            // Path may hold several files separated by ';'. All are read with the same definition
            // and merged into one row list.
            string[] files = import.Path.Split(';');
            ImportDefinition<BillImportRow> definition = import.ImportDefinition;

            CsvReader<BillImportRow> reader = new CsvReader<BillImportRow>();

            int allBillsCount = 0;
            int readErrorBillsCount = 0;
            int dataErrorBillsCount = 0;
            string info = "";

            foreach (string file in files)
            {
                IList<BillImportRow> rows = reader.Parse(file, definition);
                // Validation needs the unit system, which is why the context's UnitSystem is set
                // from the template before any file is read.
                rows.Validate(import.Context, dbRootData);

                int fileAllBillsCount = rows.Count;
                int fileReadErrorBillsCount = rows.Count(x => x.HasReadErrors);
                int fileDataErrorBillsCount = rows.Count(x => x.HasDataError);

                allBillsCount += fileAllBillsCount;
                readErrorBillsCount += fileReadErrorBillsCount;
                dataErrorBillsCount += fileDataErrorBillsCount;

                if (fileReadErrorBillsCount > 0)
                {
                    info += string.Format("File {0}:\n{1} of {2} bills were read with errors.", file, fileReadErrorBillsCount, fileAllBillsCount) + Environment.NewLine;
                }

                if (fileDataErrorBillsCount > 0)
                {
                    info += string.Format("File {0}:\n{1} of {2} bills cannot be imported.", file, fileDataErrorBillsCount, fileAllBillsCount);
                }

                // The first file's list becomes ImportRows, and rows from later files are appended
                // to it.
                if (import.ImportRows == null)
                {
                    import.ImportRows = rows;
                }
                else
                {
                    foreach (BillImportRow row in rows)
                    {
                        import.ImportRows.Add(row);
                    }
                }
            }

            // All files contained invalid bills => import aborted
            if (dataErrorBillsCount == allBillsCount)
            {
                // Failure when every row has a data error. This also covers a parse that produced
                // no rows at all, since 0 equals 0.
                step.Status = StepStatus.Failure;
                step.Info = info;
            }
            else if (readErrorBillsCount > 0 || dataErrorBillsCount > 0)
            {
                // Some rows have problems but others are usable, so the import can continue.
                step.Status = StepStatus.Warning;
                step.Info = info;
            }
            else
            {
                step.Status = StepStatus.Success;
                step.Info = "";
            }
        }

        private void ParseMeters(CsvImport import, CsvImportStep step)
        {
            // Groups all parsed rows into import meters and validates them before storing them on
            // the import.
            IList<ImportMeter> importMeters = BillImport.GetImportMeters(import.ImportRows);
            ImportMeterValidator.Validate(importMeters);
            import.ImportMeters = importMeters;

            // All on an empty list is true, so finding no meters at all is also a Failure.
            if (import.ImportMeters.All(x => x.Status == ImportStatus.Invalid))
            {
                step.Status = StepStatus.Failure;
                step.Info = "No valid meters found.";
            }
            else
            {
                step.Status = StepStatus.Success;
                step.Info = "";
            }
        }

        private void MatchMeters(CsvImport import, CsvImportStep step)
        {
            IList<Meter> meters = _services.GetAllMeters();
            ImportMeterValidator.FindMatch(import.ImportMeters, meters);

            // Only valid meters count here. A valid meter left without a TargetMeter gives a
            // Warning rather than a Failure, so Import can still run.
            if (import.ImportMeters.Where(x => x.Status == ImportStatus.Valid).Any(x => x.TargetMeter == null))
            {
                step.Status = StepStatus.Warning;
                step.Info = "Application was unable to match one or more meters.";
            }
            else
            {
                step.Status = StepStatus.Success;
                step.Info = "";
            }
        }

        private void Import(CsvImport import, CsvImportStep step)
        {
            // Each meter returned by processing is saved through a normal-priority
            // MeterSaveOrUpdateJob, and the jobs run together in one batch.
            IList<Meter> meters = ImportMeterProcessor.Process(import.ImportMeters, _services);
            List<IJob> jobs = meters.Select(meter =>
                                                new MeterSaveOrUpdateJob(meter, PriorityType.Normal))
                                    .Cast<IJob>().ToList();
            _services.ProcessJobs(jobs);

            step.Status = StepStatus.Success;
            // The summary counts imported meters and their bills, then skipped meters and the rows
            // they carried.
            step.Info = string.Format("Imported {0} meters(s) / {1} bill(s)", meters.Count, meters.Sum(x => x.Bills.Count)) + Environment.NewLine;
            step.Info += string.Format("Skipped {0} meters(s) / {1} bill(s)",
                import.ImportMeters.Count(x => x.Action == ImportAction.Skip),
                import.ImportMeters.Where(x => x.Action == ImportAction.Skip).Sum(x => x.ImportRows.Count));
        }
    }

    /// <summary>
    /// A step record tagged with the CSV step kind that ProcessStep switches on.
    /// </summary>
    public class CsvImportStep : ImportExportStep
    {
        public CsvImportSteps Step { get; set; }
    }
}
