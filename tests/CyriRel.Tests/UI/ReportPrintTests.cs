using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.Data.Model;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View;
using Sytebex.UI.Infrastructure.Resources;
using Sytebex.UI.Reporting.Infrastructure;
using Sytebex.UI.Reporting.Parameters;
using Sytebex.UI.Reporting.Reports.MeterDetailReport;
using Sytebex.UI.Reporting.Reports.StateOfGarvivikReport;
using Sytebex.UI.Reporting.Reports.TuningContractReport;
using Sytebex.UI.Reporting.UI.ViewModel;
using Xunit;

namespace CyriRel.Tests.UI
{
    /// <summary>
    /// What reports print, each run and exported as the report job runs it
    /// (<see cref="ReportJobTests.Print"/>), its parameter blocks taking its default parameters,
    /// on the report tests' project whose meter is tuned on the weather of 2023 as
    /// BaselineScenarioTests tunes it: 20 kWh a day plus 1.5 kWh per °F heating degree day under
    /// 65 °F, on bills of 1000 + 10 m kWh costing $150 + m in month m.
    /// </summary>
    [Collection("ReportJob")]
    public class ReportPrintTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ReportPrintTests(ProgramDomain domain)
        {
            this.domain = domain;
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
            domain.SetData("error", null);
            domain.SetData("contractor", null);
        }

        private static double HeatingDegreeDays(int month) =>
            DateTime.DaysInMonth(2023, month) * Math.Max(65 - BaselineScenarioTests.MeanTemperature(month), 0);

        private static bool IsNear(string printed, double expected, double tolerance) =>
            double.TryParse(printed.TrimEnd('%'), NumberStyles.Any, CultureInfo.CurrentCulture, out var value) && Math.Abs(value - expected) <= tolerance;

        private string[] Print(string report)
        {
            domain.SetData("report", report);
            domain.Run(PrintReport);
            Assert.Null(domain.GetData<string>("error"));
            return domain.GetData<string[]>("csv");
        }

        [Fact]
        public void MeterDetailReport_OfTheMeterAndItsCopy_PrintsTheBaselineFiguresOfBoth()
        {
            var csv = Print("MeterDetail");

            // The baseline usage row of each meter: after a zero printed as a dash (the first
            // meter's CDD) the rows that follow print their own figures.
            var usages = domain.GetData<double[]>("baseline");
            Assert.Equal(2, csv.Select(line => line.Split('\t')).Count(cells => cells[0] == "Month Use" && cells.Length == 13
                && Enumerable.Range(0, 12).All(i => IsNear(cells[i + 1], usages[i], 0.5))));
        }

        [Fact]
        public void MeterDetailReport_PrintsScenarioVersusBaselineAsAPercentAndTheRateAsARate()
        {
            var rows = Print("MeterDetail").Select(line => line.Split('\t')).ToList();

            // Scenario (the bills, 1000 + 10 m kWh) versus baseline: January (1010 - 2061.5) / 2061.5 = -51.0%.
            var usages = domain.GetData<double[]>("baseline");
            var months = Enumerable.Range(1, 12);
            Assert.Contains(rows, cells => cells[0] == "Month Use" && cells.Length == 13
                && months.All(m => cells[m].EndsWith("%") && IsNear(cells[m], 100 * (1000 + 10 * m - usages[m - 1]) / usages[m - 1], 0.1)));
            // The bills' rate, $150 + m over 1000 + 10 m kWh, kept to four decimals by the cell's
            // handler: January $151 / 1010 kWh = $0.1495 = $0.150.
            Assert.Contains(rows, cells => cells[0] == "Month Rate"
                && cells.Skip(1).SequenceEqual(months.Select(m => string.Format("{0:$#,#0.000}", Math.Round((150.0 + m) / (1000 + 10 * m), 4)))));
        }

        [Fact]
        public void TuningContractReport_BillRows_PrintEachBillsReadingHeatingDegreeDaysBaselineAndDeviation()
        {
            var csv = Print("TuningContract");

            for (var month = 1; month <= 12; month++)
            {
                var start = new DateTime(2023, month, 1);
                var cells = csv.Single(line => line.StartsWith(string.Format("{0:d}\t", start))).Split('\t');
                double reading = 1000 + 10 * month, baseline = 20 * DateTime.DaysInMonth(2023, month) + 1.5 * HeatingDegreeDays(month);
                Assert.Equal(new[] { string.Format("{0:d}", start.AddMonths(1).AddDays(-1)), DateTime.DaysInMonth(2023, month).ToString(), reading.ToString("n0") }, cells.Skip(1).Take(3));
                Assert.True(IsNear(cells[4], HeatingDegreeDays(month), 0.5) && IsNear(cells[5], baseline, 0.5)
                    && IsNear(cells[6], 100 * (baseline - reading) / reading, 0.05), string.Join(" ", cells));
            }
        }

        [Fact]
        public void TuningContractReport_WithSignatures_PromptsToSignUnderTheMeterNameAndItsAccountNumber()
        {
            domain.SetData("contractor", "Pat Doe");
            var csv = Print("TuningContract");

            var meter = domain.GetData<string[]>("meter");
            Assert.Contains(string.Format("{0} {1} {2} {3}", Strings.TuningContract_PleaseSignBelow, meter[0], Strings.TuningContract_AccountNumber, meter[1]), csv);
        }

        [Fact]
        public void StateOfGarvivikReport_PrintsTheCostRowsInDollarsAndCostPerKWhAndCostRateToFiveDecimals()
        {
            var csv = Print("StateOfGarvivik");

            var months = Enumerable.Range(1, 12);
            Assert.Contains(csv, line => line.EndsWith("\t$\t" + string.Join("\t", months.Select(m => 150.0 + m).Concat(new[] { 1878.0 })
                .Select(x => string.Format("{0:$#,#0}", x)))));
            Assert.Contains(csv, line => line.EndsWith("\tCost / kWh\t" + string.Join("\t", months.Select(m => (150.0 + m) / (1000 + 10 * m))
                .Concat(new[] { 1878.0 / 12780 }).Select(x => x.ToString("n5")))));
            foreach (var month in months)
                Assert.Equal(((150.0 + month) / (1000 + 10 * month)).ToString("n5"), csv.Single(line => line.StartsWith(
                    "Consumption\tkWh\t" + CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName(month) + "\t")).Split('\t')[7]);
        }

        private static void PrintReport()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            using (var controller = ReportJobTests.MakeProject(folder))
            {
                try
                {
                    var database = controller.Database;
                    var services = database.DatabaseServices;
                    var meter = BaselineScenarioTests.TuneMeter(database, folder);
                    var name = (string)domain.GetData("report");
                    if (name == "MeterDetail")
                    {
                        // The meter copied into its area as the project tree copies it.
                        var copy = services.CreateMeterCopy(meter.Id, meter.Area.Id);
                        domain.SetData("baseline", BaselineScenarioTests.RecalculatedBaselineUsages(services, services.GetMeterById(copy.Id)));
                    }
                    BaselineScenarioTests.RecalculatedBaselineUsages(services, meter);
                    domain.SetData("meter", new[] { meter.Name, meter.AccountNumber });

                    var report = name == "MeterDetail" ? new MeterDetailReport(database.ReportingServices)
                        : name == "TuningContract" ? new TuningContractReport(database.ReportingServices)
                        : (AbstractReport)new StateOfGarvivikReport(database.ReportingServices);
                    foreach (var parameter in report.ReportParameters)
                    {
                        if (parameter is DateRangeParameter)
                            new DateRangeParameterBlockViewModel((DateRangeParameter)parameter);
                        if (parameter is ProjectItemParameter)
                            new ProjectItemParameterBlockViewModel(services, (ProjectItemParameter)parameter);
                        // The year ending with the bills, as picked in its block.
                        if (parameter is YearEndingDateParameter)
                            new YearEndingDateParameterBlockViewModel((YearEndingDateParameter)parameter) { EndDate = new DateTime(2023, 12, 31) };
                        // Signatures added in their block, with the contractor's name typed.
                        if (parameter is SignaturesParameter && domain.GetData("contractor") != null)
                            new SignaturesOptionsParameterBlockViewModel((SignaturesParameter)parameter) { AddSignatures = true, ContractorName = (string)domain.GetData("contractor") };
                    }
                    domain.SetData("csv", ReportJobTests.Print(report, folder));
                }
                catch (Exception e)
                {
                    domain.SetData("error", e.ToString());
                }
            }
        }

        [Fact]
        public void TuningContractReport_OnAPreAndPostRetrofitProject_PrintsThePostRetrofitTuningOnItsOwnBills()
        {
            domain.SetData("report", "Tuning Contract");
            domain.Run(ReportFaultTests.RunOnRetrofitProject);
            Assert.Null(domain.GetData<string>("error"));

            // Its bills m = 13-24 (2024) of 1000 + 10m kWh, their post-retrofit Baseline of the
            // tuning's 30 kWh a day and its deviation from the reading.
            var csv = domain.GetData<string[]>("csv");
            for (var m = 13; m <= 24; m++)
            {
                var start = new DateTime(2023, 1, 1).AddMonths(m - 1);
                int days = DateTime.DaysInMonth(start.Year, start.Month), reading = 1000 + 10 * m;
                var cells = csv.Single(line => line.StartsWith(string.Format("{0:d}\t", start))).Split('\t');
                Assert.Equal(new[] { string.Format("{0:d}", start.AddDays(days - 1)), days.ToString(), reading.ToString("n0"), (30 * days).ToString("n0") }, cells.Skip(1).Take(4));
                Assert.True(IsNear(cells[5], 100.0 * (30 * days - reading) / reading, 0.05), string.Join(" ", cells));
            }
        }

        [Fact]
        public void TimeAcrossItems_OnADateRangeWithNoBills_EndsInNoDataFound()
        {
            domain.SetData("report", "Time Across Items Report");
            domain.Run(RunIn2030);

            // The holder's run fails with the program's "No Data Found" as its errors, as Bill Register's does.
            var error = domain.GetData<string>("error");
            Assert.True(error != null && error.Contains(": " + Strings.NoDataFoundReportError + Environment.NewLine), error);
        }

        /// <summary>
        /// <see cref="ReportFaultTests.RunOnRetrofitProject"/> with the range 2030, which has no
        /// bills, picked in the holder's date range block when Run is pressed (by a handler of the Run
        /// request registered before the holder's, so it runs first).
        /// </summary>
        private static void RunIn2030()
        {
            var picker = new object();
            Messages.Request.CreateReportRequest.Register(picker, message =>
            {
                if (message.ReportMessageKind != CreateReportMessage.CreateReportMessageKind.CreateReportRequest)
                    return;
                var block = System.Windows.Forms.Application.OpenForms.Cast<Form>().SelectMany(x => x.Controls.OfType<ReportHolderView>()).Single().ViewModel.DateRangeViewModel;
                block.SelectedIndex = block.SourceList.IndexOf(DateRangeParameterOption.StartEndDates);
                block.StartDate = new DateTime(2030, 1, 1);
                block.EndDate = new DateTime(2030, 12, 31);
            });
            ReportFaultTests.RunOnRetrofitProject();
            Messenger.Default.Unregister(picker);
        }
    }
}
