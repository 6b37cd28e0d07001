/*
 * Runs the three steps of an Mt1 bill import against the database services. Parse reads every file
 * named in the import path, validates the rows against utilities and units from the database, and
 * groups the rows into import meters. Match pairs those meters with stored meters, and Import
 * builds meters with bills and saves them as jobs. Each step records a Success, Warning or Failure
 * status and a message on its step object. The steps read state that earlier steps left on the
 * Mt1Import, so they must run in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport.Export;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Resources;
using System.IO;
using Environment = System.Environment;

namespace Sytebex.ImportExport.Bills.Import.Mt1
{
    public class Mt1ImportServices : IProcessServices
    {
        private readonly IDatabaseServices _services;

        public Mt1ImportServices(IDatabaseServices services)
        {
            _services = services;
        }

        /// <summary>
        /// Entry point for the generic process runner; the casts throw if the process or step is
        /// not of the Mt1 types.
        /// </summary>
        public void ProcessStep(IProcess process, IStep step)
        {
            ProcessStep((Mt1Import) process, (Mt1ImportStep) step);
        }

        /// <summary>
        /// Any exception from a step is caught here and turned into a Failure status, with its
        /// message appended after a line break to the Info the step already held.
        /// </summary>
        public void ProcessStep(Mt1Import import, Mt1ImportStep step)
        {
            try
            {
                switch (step.Step)
                {
                    case Mt1ImportSteps.Parse:
                        var dbRootData = new DbRootData
                                             {
                                                 Utilities =
                                                     _services.GetAllUtilities().
                                                     ToDictionary(x => x.Id),
                                                 AllUnits =
                                                     _services.GetAllUnits().
                                                     ToDictionary(x => x.Id)
                                             };

                        Parse(import, step, dbRootData);

                        // Meters are built only when at least one row passed validation; otherwise
                        // ImportMeters keeps its previous value.
                        if (step.Status == StepStatus.Failure) return;

                        // A fresh step collects the meter result, which is then passed to Merge on
                        // the parse step that already holds the row result.
                        var meterStep = import.NewStep(Mt1ImportSteps.Parse);
                        ParseMeters(import, meterStep);
                        step.Merge(meterStep);
                        break;
                    case Mt1ImportSteps.Match:
                        MatchMeters(import, step);
                        break;
                    case Mt1ImportSteps.Import:
                        Import(import, step);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception exc)
            {
                step.Status = StepStatus.Failure;
                step.Info = step.Info + Environment.NewLine + exc.Message;
            }
        }

        private void Parse(Mt1Import import, Mt1ImportStep step, DbRootData dbRootData)
        {
            // The path may hold several file names separated by semicolons; each file is parsed
            // and validated on its own, and the rows are pooled.
            var fileNames = import.Path.Split(';');
            var importDefinition = import.ImportDefinition;

            var parser = new CsvReader<BillImportRow>();

            var rowCount = 0;
            var readErrorCount = 0;
            var validationErrorCount = 0;
            var info = "";
            foreach (var fileName in fileNames)
            {
                var result = parser.Parse(fileName, importDefinition);
                // Validation marks the rows in place; read errors and data errors are counted
                // separately per file, so one row can add to both counts.
                BillImportRowValidator.Validate(result, import.Context, dbRootData);

                var rc = result.Count;
                var rec = result.Count(x => x.HasReadErrors);
                var vec = result.Count(x => x.HasDataError);
                rowCount += rc;
                readErrorCount += rec;
                validationErrorCount += vec;

                if (rec != 0)
                {
                    // Messages are joined with line breaks, with no break before the first one.
                    info += (info == "" ? "" : Environment.NewLine) +
                            string.Format(Strings.Mt1ImportServices_Parse__0__of__1__bills_were_read_with_errors, fileName,
                                          rec, rc);
                }

                if (vec != 0)
                {
                    info += (info == "" ? "" : Environment.NewLine) +
                            string.Format(Strings.Mt1ImportServices_Parse__0__of__1__bills_cannot_be_imported, fileName,
                                          vec, rc);
                }

                // The first file's result list becomes ImportRows itself, so later files are
                // appended into that same list.
                if (import.ImportRows == null) import.ImportRows = result;
                else
                {
                    foreach (var r in result) import.ImportRows.Add(r);
                }
            }

            // Failure when no row is importable, which includes files with no rows at all (0
            // equals 0). Example: 10 rows with 10 validation errors fail, while 10 rows with 3
            // give a Warning.
            if (validationErrorCount == rowCount)
            {
                step.Status = StepStatus.Failure;
                step.Info = info;
                return;
            }

            // Read errors alone still give a Warning, not a Failure.
            if (readErrorCount != 0 || validationErrorCount != 0)
            {
                step.Status = StepStatus.Warning;
                step.Info = info;
                return;
            }

            step.Status = StepStatus.Success;
            step.Info = "";
        }

        private void ParseMeters(Mt1Import import, Mt1ImportStep step)
        {
            IList<ImportMeter> importMeters = BillImport.GetImportMeters(import.ImportRows);
            ImportMeterValidator.Validate(importMeters);

            import.ImportMeters = importMeters;

            // All is true on an empty list, so having no meters at all also counts as Failure.
            if (import.ImportMeters.All(x => x.Status == ImportStatus.Invalid))
            {
                step.Status = StepStatus.Failure;
                step.Info = (step.Info == "" ? "" : Environment.NewLine) +
                            Strings.Mt1ImportServices_ParseMeters_No_valid_meters_found;
                return;
            }

            step.Status = StepStatus.Success;
            step.Info = "";
        }

        private void MatchMeters(Mt1Import import, Mt1ImportStep step)
        {
            // load all meters
            IList<Meter> allMeters = _services.GetAllMeters();

            // can we find a match
            ImportMeterValidator.FindMatch(import.ImportMeters, allMeters);

            // Only valid meters are checked; a Warning is raised when any of them has no
            // TargetMeter, while invalid meters are ignored here.
            if (import.ImportMeters.Where(x => x.Status == ImportStatus.Valid).Any(x => x.TargetMeter == null))
            {
                step.Status = StepStatus.Warning;
                step.Info = (step.Info == "" ? "" : Environment.NewLine) +
                            Strings.Mt1ImportServices_MatchMeters_Application_was_unable_to_match_one_or_more_meters;
                return;
            }

            step.Status = StepStatus.Success;
            step.Info = "";
            return;
        }

        private void Import(Mt1Import import, Mt1ImportStep step)
        {
            IList<Meter> meters = ImportMeterProcessor.Process(import.ImportMeters, _services);

            // Each meter becomes one high-priority save-or-update job, and all jobs go to
            // ProcessJobs as one batch.
            var saveQueue = meters.Select(meter => new MeterSaveOrUpdateJob(meter, PriorityType.High)).Cast<IJob>().ToList(); 
            _services.ProcessJobs(saveQueue);

            step.Status = StepStatus.Success;
            // The bill total sums Bills.Count over the saved meters; for example, 2 meters with 12
            // and 10 bills report 2 meters and 22 bills.
            step.Info = string.Format(Strings.Mt1ImportServices_Import_Imported__0__meterss__1__bills, meters.Count,
                                      meters.Select(x => x.Bills.Count).Sum()) + Environment.NewLine;
            var skippedMeters = import.ImportMeters.Where(x => x.Action == ImportAction.Skip);
            var skippedRows = import.ImportMeters.Where(x => x.Action == ImportAction.Skip).Select(x => x.ImportRows);
            // Rows that are left without a meter and carry a data error are added to the skipped
            // total on top of skippedRows.
            var skippedRowsBecauseOfMatchingMeters = import.ImportRows.Where(x => x.Meter == null && x.HasDataError);
            step.Info += string.Format(Strings.Mt1ImportServices_Import_Skipped__0__meterss__1__bills, skippedMeters.Count(), skippedRows.Count() + skippedRowsBecauseOfMatchingMeters.Count());
        }
    }
}
