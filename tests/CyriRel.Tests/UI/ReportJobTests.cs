using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.ImportExport;
using DevExpress.XtraEditors;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports.SimpleSavingsReport;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Reporting.Reports.GuaranteedSavingsReport;
using Sytebex.UI.Reporting.Reports.SimpleSavingsReport;
using Sytebex.UI.Reporting.Reports.TimeAcrossYearsReport;
using Sytebex.UI.Reporting.Reports.VerificationSummaryReport;
using Sytebex.UI.Reporting.UI.View;
using Sytebex.UI.Reporting.UI.ViewModel;
using Xunit;

namespace CyriRel.Tests.UI
{
    [CollectionDefinition("ReportJob", DisableParallelization = true)]
    public class ReportJobCollection
    {
    }

    /// <summary>
    /// A report job of 012 as the shell joins it: the report made with the reporting services of a
    /// project database and its default parameters, the report years chosen by the shell's block,
    /// its data fetched and put into its template, the document created and exported as the CSV
    /// command handler exports it. Runs in a ProgramDomain, since the project database reads the
    /// program's version, apart from the other tests, since the domain sets the template folder
    /// through the process environment.
    /// </summary>
    [Collection("ReportJob")]
    public class ReportJobTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ReportJobTests(ProgramDomain domain)
        {
            this.domain = domain;
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void SimpleSavingsReport_ExportedToCsv_HoldsTheMeterAndTheFiguresTheServicesComputedFromItsBills()
        {
            domain.Run(RunSimpleSavingsReport);

            Assert.Null(domain.GetData<string>("error"));
            var csv = domain.GetData<string[]>("csv");
            // The report covers the year of the bills.
            Assert.Equal(2023, domain.GetData<int>("year"));
            Assert.Contains(csv, line => line.Contains("Main Meter"));
            // Every row the services computed prints with its months and total as the report
            // formats them; the actual usage row holds the bills themselves (1010 to 1120 kWh).
            var rows = domain.GetData<string[]>("rows");
            Assert.Equal(9, rows.Length);
            foreach (var row in rows)
                Assert.Contains(row, csv);
            Assert.Contains(string.Join("\t", new[] { "Actual" }
                .Concat(Enumerable.Range(1, 12).Select(m => (1000 + 10 * m).ToString("n0")))
                .Concat(new[] { 12780.ToString("n0"), "kWh" })), csv);
        }

        private static void RunSimpleSavingsReport()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            using (var controller = MakeProject(folder))
            {
                var database = controller.Database;
                try
                {
                    var report = new SimpleSavingsReport(database.ReportingServices);
                    new UserControlReportYearsParameterBlock().SetViewModel(new ReportYearsParameterBlockViewModel(database.ReportingServices, report.ReportYearsParameter));

                    domain.SetData("csv", Print(report, folder));
                    var data = (SimpleSavingsReportDataSet)report.DataSet;

                    domain.SetData("year", report.ReportYearsParameter.ReportYears.Single());
                    domain.SetData("rows", data.Details.Cast<SimpleSavingsReportDataSet.DetailsRow>()
                        .Select(x => string.Join("\t", new[] { x.ItemName }
                            .Concat(Enumerable.Range(1, 13).Select(i => ((double)x[i]).ToString("n0")))
                            .Concat(new[] { x.Units })))
                        .ToArray());
                }
                catch (Exception e)
                {
                    domain.SetData("error", e.ToString());
                }
            }
        }

        [Fact]
        public void TimeAcrossYearsReport_OfThePowerFactorOfTwoMeters_PrintsEachMonthsAverage()
        {
            domain.Run(RunPowerFactorReport);

            Assert.Null(domain.GetData<string>("error"));
            // Each bill of Main Meter reads a power factor of 0.9 and each of Meter 2 one of 0.8:
            // each month of 2023 at site level is their average, 85 %, and so is the year's total.
            Assert.Equal(Enumerable.Repeat("85", 13), domain.GetData<string[]>("csv")
                .Single(x => x.StartsWith("2023\t")).Split('\t').Skip(1).Take(13));
        }

        /// <summary>
        /// Two meters of <see cref="MakeProject"/> whose bills read a power factor, 0.9 and 0.8, as
        /// the bill register saves them; Time Across Years run with its report years block and its
        /// report unit block, Electricity and its power factor picked there.
        /// </summary>
        private static void RunPowerFactorReport()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            using (var controller = MakeProject(folder, meters: 2))
            {
                var database = controller.Database;
                var services = database.DatabaseServices;
                try
                {
                    foreach (var meter in services.GetAllMeters().Select(x => services.GetMeterById(x.Id)))
                    {
                        meter.MeterTouTypes[TouType.PF].HasOnPeak = true;
                        services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter.MeterTouTypes[TouType.PF]) });
                        foreach (var bill in services.GetBills(meter))
                        {
                            bill.SetUsage(TouType.PF, TouPeriod.OnPeak, meter.Name == "Main Meter" ? 0.9 : 0.8);
                            services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                        }
                        services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
                    }

                    var report = new TimeAcrossYearsReport(database.ReportingServices, NormalizationMethod.Proration);
                    new UserControlReportYearsParameterBlock().SetViewModel(new ReportYearsParameterBlockViewModel(database.ReportingServices, report.ReportYearsParameter));
                    var unit = new ReportUnitParameterBlockViewModel(database.ReportingServices, report.ReportUnitParameter);
                    unit.SelectedUtilityId = unit.ProjectUtilities.Single(x => x.Key > 0).Key;
                    var powerFactor = unit.GetCurrentQuantityUnits().Values.First(x => x.Item1 == TouType.PF);
                    unit.SetSelectedQuantityUnit(powerFactor.Item1, powerFactor.Item2);

                    domain.SetData("csv", Print(report, folder));
                }
                catch (Exception e)
                {
                    domain.SetData("error", e.ToString());
                }
            }
        }

        /// <summary>
        /// The report's parameters validated, its data fetched, validated and put into its
        /// template, the document created and exported as the CSV command handler exports it;
        /// the lines of the CSV.
        /// </summary>
        internal static string[] Print(AbstractReport report, string folder)
        {
            string message;
            if (!report.ValidateReportParameters(out message)) throw new InvalidOperationException(message);
            var data = report.GetData();
            if (!report.ValidateResultData(out message)) throw new InvalidOperationException(message);
            report.UpdateReportTemplate(data);
            var printingSystem = report.ReportTemplate.PrintingSystem;
            report.ReportTemplate.CreateDocument();
            var csv = Path.Combine(folder, "report.csv");
            printingSystem.ExportToCsv(csv, printingSystem.ExportOptions.Csv);
            return File.ReadAllLines(csv);
        }

        [Fact]
        public void SimpleSavingsReport_OfAllItemsAtMeterLevel_LetsTheUserPickSelectedItems()
        {
            domain.Run(PickSelectedItems);

            // The All/Selected radio group can be changed, and Selected enables the Select button.
            Assert.Equal(new[] { true, true }, domain.GetData<bool[]>("enabled"));
        }

        /// <summary>
        /// The report's items block, bound as the shell binds it to the report's default
        /// parameter (all items at meter level) and shown; Selected picked in its radio group.
        /// </summary>
        private static void PickSelectedItems()
        {
            using (var controller = MakeProject((string)AppDomain.CurrentDomain.GetData("folder")))
            using (var form = new Form())
            {
                var database = controller.Database;
                var block = new UserControlProjectItemParameterBlock();
                form.Controls.Add(block);
                form.Show();
                block.SetViewModel(new ProjectItemParameterBlockViewModel(database.DatabaseServices, new SimpleSavingsReport(database.ReportingServices).ProjectItemParameter));
                var radio = (RadioGroup)block.Controls.Find("radioGroupItems", true).Single();
                var enabled = radio.Enabled;
                radio.SelectedIndex = 1;
                AppDomain.CurrentDomain.SetData("enabled", new[] { enabled, block.Controls.Find("buttonSelect", true).Single().Enabled });
            }
        }

        [Fact]
        public void GuaranteedSavingsAndVerificationSummaryReports_WithTheirDefaultParametersBoundAsTheShellBindsThem_FindTheBills()
        {
            domain.Run(RunDefaultReports);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal(new[] { "GuaranteedSavingsReport", "VerificationSummaryReport" }, domain.GetData<string[]>("reports"));
        }

        private static void RunDefaultReports()
        {
            var domain = AppDomain.CurrentDomain;
            using (var controller = MakeProject((string)domain.GetData("folder")))
            {
                var database = controller.Database;
                var done = new List<string>();
                try
                {
                    foreach (var report in new AbstractReport[]
                    {
                        new GuaranteedSavingsReport(database.ReportingServices, NormalizationMethod.CutOff),
                        new VerificationSummaryReport(database.ReportingServices)
                    })
                    {
                        // The blocks of the report holder take the report's parameters.
                        foreach (var parameter in report.ReportParameters)
                        {
                            if (parameter is DateRangeParameter)
                                new DateRangeParameterBlockViewModel((DateRangeParameter)parameter);
                            if (parameter is ProjectItemParameter)
                                new ProjectItemParameterBlockViewModel(database.DatabaseServices, (ProjectItemParameter)parameter);
                        }
                        string message;
                        if (!report.ValidateReportParameters(out message)) throw new InvalidOperationException(message);
                        report.GetData();
                        if (!report.ValidateResultData(out message)) throw new InvalidOperationException(message);
                        done.Add(report.GetType().Name);
                    }
                }
                catch (Exception e)
                {
                    domain.SetData("error", e.ToString());
                }
                domain.SetData("reports", done.ToArray());
            }
        }

        /// <summary>
        /// A new project whose site and area take an imported meter (Main Meter, then Meter 2 and
        /// so on when more are asked for) and its years of bills from 2023 (bill m of 1000 + 10m kWh
        /// costing $150 + m); the meters are then recalculated as the shell has them recalculated.
        /// </summary>
        internal static InPlaceDatabaseController MakeProject(string folder, int years = 1, int meters = 1)
        {
            Directory.CreateDirectory(folder);
            var bills = Path.Combine(folder, "bills.csv");
            var lines = new List<string> { "Meter,Account,Utility,Start,End,Usage,Cost,Unit" };
            for (var number = 1; number <= meters; number++)
            for (var month = 1; month <= 12 * years; month++)
            {
                var start = new DateTime(2023, 1, 1).AddMonths(month - 1);
                lines.Add(string.Format(CultureInfo.InvariantCulture, "{4},A-{5},E,{0:yyyy-MM-dd},{1:yyyy-MM-dd},{2},{3},kWh",
                    start, start.AddMonths(1).AddDays(-1), 1000 + 10 * month, 150 + month, number == 1 ? "Main Meter" : "Meter " + number, 8 + number));
            }
            File.WriteAllLines(bills, lines);

            var controller = new InPlaceDatabaseController();
            controller.CreateDatabase(Path.Combine(folder, "Project.CyriRel"));
            var database = controller.Database;
            var import = new CsvImport { Path = bills, Template = CsvImportTests.BillTemplate() };
            foreach (var kind in new[] { CsvImportSteps.Parse, CsvImportSteps.Match, CsvImportSteps.Import })
            {
                if (kind == CsvImportSteps.Import)
                    foreach (var importMeter in import.ImportMeters)
                        importMeter.Action = ImportAction.New;
                database.ImportExportServices.CsvImporServices.ProcessStep(import, import.NewStep(kind));
            }
            database.DatabaseServices.ProcessRecalculationJobs(database.DatabaseServices.GetAllMeters()
                .Select(x => (IJob)new RecalculateMeterJob(x.Id, PriorityType.High)).ToList());
            controller.SaveDatabase();
            return controller;
        }
    }
}
