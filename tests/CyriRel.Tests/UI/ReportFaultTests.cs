using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.Programs;
using CyriRel.Tests.Shell;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using GalaSoft.MvvmLight.Messaging;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports.BaselineBreakoutReport;
using Sytebex.Shell;
using Sytebex.Shell.Model.Message;
using Sytebex.Shell.View;
using Sytebex.Shell.ViewModel;
using Xunit;
using Application = Sytebex.Shell.Application;

namespace CyriRel.Tests.UI
{
    /// <summary>
    /// Reports run as the report holder runs them, on a project of <see cref="ReportJobTests.MakeProject"/>
    /// opened as the main form opens a project: the report's node handed to the holder's editor
    /// change, its parameter blocks bound by the holder, the Run request sent, the preview made and
    /// its document exported as the CSV command exports it. The Total MMBtu chart is shown on the
    /// meter's chart page.
    /// </summary>
    [Collection("ReportJob")]
    public class ReportFaultTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ReportFaultTests(ProgramDomain domain)
        {
            this.domain = domain;
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
            domain.SetData("error", null);
        }

        private void Run(CrossAppDomainDelegate job)
        {
            domain.Run(job);
            var error = domain.GetData<string>("error");
            Assert.True(error == null, error);
        }

        [Fact]
        public void GroupReportOfTwoReports_RunGroup_RunsEachReportOfTheGroup()
        {
            Run(RunGroup);

            Assert.Equal(new[] { "Simple Savings Report", "Bill Register Report" }, domain.GetData<string[]>("tabs"));
            Assert.Equal(1, domain.GetData<int>("left"));
        }

        private static void RunGroup()
        {
            ReportJobTests.MakeProject((string)AppDomain.CurrentDomain.GetData("folder")).Dispose();
            Hold(view =>
            {
                // A group made as the holder makes one, given two library reports as the holder adds them.
                var group = new ReportFolder { ParentReportFolder = Application.DataReader.GetReportFolderById(100), ReportFolderType = ReportFolderType.ReportGroup, Name = "Monthly", ViewInOC = true };
                Application.DataServices.ProcessJobs(new List<IJob> { new SaveJob(group) });
                foreach (var name in new[] { "Simple Savings Report", "Bill Register Report" })
                    view.AddReportToGroup(Application.DataServices.GetReportDefinitionByName(name).Id, group.Id);
                // The tree selects the node the holder asks for, and the main form hands it on.
                Messages.Event.ProjectTreeChange.Register(view, m =>
                {
                    if (m.ChangeType == ProjectTreeChangeType.SelectNode)
                        view.EditorChangeTask(new EditorChangeMessage { EntityType = m.EntityType, EntityId = m.Id });
                });
                view.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(ReportFolder), EntityId = group.Id });
                ((Button)view.Controls.Find("buttonRunGroup", true).Single()).PerformClick();
                // A report taken out of the group, as the holder's Select Reports deletes it.
                Application.DataEditor.DeleteGroupReports(Application.DataReader.GetReportFolderById(group.Id).ReportDefinitions.First().Id.ToString());
                AppDomain.CurrentDomain.SetData("left", Application.DataReader.GetReportFolderById(group.Id).ReportDefinitions.Count);
            });
        }

        [Fact]
        public void GroupReportExportedToPdf_WhoseOnlyReportFails_ShowsTheFailureAndExportsNothing()
        {
            Run(RunFailingGroup);

            Assert.Equal(new[] { Sytebex.UI.Infrastructure.Resources.Strings.Error }, domain.GetData<string[]>("boxes"));
            Assert.Empty(domain.GetData<string[]>("exported"));
        }

        /// <summary>
        /// A group holding the Modifications report, set to export to PDF in the default folder,
        /// run on the project of <see cref="ReportJobTests.MakeProject"/>, which has no
        /// modification to report.
        /// </summary>
        private static void RunFailingGroup()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            ReportJobTests.MakeProject(folder).Dispose();
            Hold(view =>
            {
                var group = new ReportFolder { ParentReportFolder = Application.DataReader.GetReportFolderById(100), ReportFolderType = ReportFolderType.ReportGroup, Name = Path.GetFileName(folder), ViewInOC = true, ExportToPDF = true };
                Application.DataServices.ProcessJobs(new List<IJob> { new SaveJob(group) });
                view.AddReportToGroup(Application.DataServices.GetReportDefinitionByName("Modifications").Id, group.Id);
                Messages.Event.ProjectTreeChange.Register(view, m =>
                {
                    if (m.ChangeType == ProjectTreeChangeType.SelectNode)
                        view.EditorChangeTask(new EditorChangeMessage { EntityType = m.EntityType, EntityId = m.Id });
                });
                view.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(ReportFolder), EntityId = group.Id });
                ((CheckEdit)view.Controls.Find("chkSaveToDefaultFolder", true).Single()).Checked = true;
                var target = Path.Combine(Sytebex.Shell.View.Tools.ViewUtils.GetDefaultExportedReportsFolder(), group.Name);
                try
                {
                    ((Button)view.Controls.Find("buttonRunGroup", true).Single()).PerformClick();
                    ShellViewsTests.DoEvents();
                    domain.SetData("exported", Directory.Exists(target) ? Directory.GetFiles(target) : new string[0]);
                }
                finally
                {
                    if (Directory.Exists(target))
                        Directory.Delete(target, true);
                }
            });
        }

        [Fact]
        public void NormalizedSavingsTuningDetails_OnAPreAndPostRetrofitProjectWithATypicalYear_GivesItsDocument()
        {
            domain.SetData("report", "Normalized Savings Tuning Details Report");
            Run(RunOnRetrofitProject);

            // The meter with its two tunings (captions and a row each, 8 cells), their twelve bills
            // each (captions and rows of 9 cells) and the typical year's twelve months (6 cells).
            var csv = domain.GetData<string[]>("csv");
            Assert.Contains("Main Meter", csv);
            Assert.Equal(new[] { 4, 26, 13 }, new[] { 8, 9, 6 }.Select(n => csv.Count(x => x.Split('\t').Length == n)));
        }

        [Fact]
        public void NormalizedSavingsTuningDetails_OfAUsageAndDemandModification_GivesTheDemandTuningItsDemandOffset()
        {
            Run(RunOnUsageAndDemandModification);

            // The demand tuning's March 2023 bill: its 400 kW reading and fitline (the tuning's
            // base load), its baseline 50 kW less, not 10 % less.
            Assert.Contains(string.Format("{0:d}\t{1:d}\t31\t400\t0\t0\t350\t400\t0", new DateTime(2023, 3, 1), new DateTime(2023, 3, 31)),
                domain.GetData<string[]>("csv"));
        }

        /// <summary>
        /// The project of <see cref="MakeRetrofitProject"/> opened in the holder, its meter given
        /// on-peak demand of 400 kW a bill, which adds its demand tunings, and a modification of
        /// usage and demand taking 10 % off the March 2023 bill's usage and 50 kW off its demand,
        /// saved as the modification editor saves it; Normalized Savings Tuning Details then run.
        /// </summary>
        private static void RunOnUsageAndDemandModification()
        {
            var domain = AppDomain.CurrentDomain;
            MakeRetrofitProject((string)domain.GetData("folder"));
            Hold(view =>
            {
                var services = Application.DataServices;
                var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                var kW = meter.MeterTouTypes[TouType.Demand].DisplayUnit;
                foreach (var bill in services.GetBills(meter))
                {
                    bill.SetUsage(TouType.Demand, TouPeriod.OnPeak, 400d.ConvertFrom(kW));
                    services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                }
                meter.MeterTouTypes[TouType.Demand].HasOnPeak = true;
                services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter.MeterTouTypes[TouType.Demand]) });
                var modification = services.CreateModificationEntity(meter.Id, "New Modification", "", ModificationKind.ManualDirect, TuningType.PreRetrofit, true, true, 0, 0);
                modification.Name = "Plant shutdown";
                modification.TimePeriodKind = ModificationPeriodKind.Billing;
                var item = new ModificationItem { EndDate = new DateTime(2023, 3, 31), Modification = modification };
                item.ModificationItemsData.Add(new ModificationItemData { TouType = TouType.Consumption, ModificationItem = item });
                item.ModificationItemsData.Add(new ModificationItemData { TouType = TouType.Demand, ModificationItem = item });
                item.SetMultiplier(TouType.Consumption, TouPeriod.OnPeak, -10);
                item.SetOffset(TouType.Demand, TouPeriod.OnPeak, -50);
                modification.ModificationItems = new List<ModificationItem> { item };
                services.ProcessJobs(new List<IJob> { new ModificationSaveOrUpdateJob(modification, PriorityType.Normal) });
                services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
                domain.SetData("csv", Report(view, services.GetReportDefinitionByName("Normalized Savings Tuning Details Report").Id));
            });
        }

        [Fact]
        public void VerificationSummary_OnAPreAndPostRetrofitProject_PrintsThePreRetrofitTuningOnEachBill()
        {
            domain.SetData("report", "Verification Summary");
            Run(RunOnRetrofitProject);

            // The last twelve months' bills m = 13-24 (2024, without weather, so no degree days)
            // modelled by the pre-retrofit tuning, 20 kWh a day (the post-retrofit one is 30), beside
            // their 1000 + 10m kWh.
            Assert.Equal(Enumerable.Range(13, 12).Select(m => new { m, end = new DateTime(2023, 1, 1).AddMonths(m).AddDays(-1) })
                .Select(x => string.Format("End date: {0:d}\tQty OnPeak\tkWh\t{1}\t{2:n0}\t0\t0\t0\t0\t0\t{2:n0}\t0\t0\t{2:n0}\t{2:n0}\t{3:n0}",
                    x.end, x.end.Day, 20 * x.end.Day, 1000 + 10 * x.m)), domain.GetData<string[]>("csv").Where(x => x.Contains("\tQty ")));
        }

        [Fact]
        public void StateOfGarvivik_OnAPreAndPostRetrofitProject_PrintsEachMonthsUsageAndRateWithoutSavings()
        {
            domain.SetData("report", "State of Garvivik Report");
            Run(RunOnRetrofitProject);

            // The year ending 12/31/2023, as the holder's block gives it: month m's base and actual
            // usage are bill m's 1000 + 10m kWh, its rate $150 + m over them; no preliminary baseline
            // is made under this method, so the month has no adjusted baseline and no savings.
            var csv = domain.GetData<string[]>("csv");
            for (var m = 1; m <= 12; m++)
                Assert.Contains(string.Format("Consumption\tkWh\t{0}\t{1:n0}\t\t{1:n0}\t\t{2:n5}\t", CultureInfo.CurrentCulture.DateTimeFormat
                    .GetAbbreviatedMonthName(m), 1000 + 10 * m, (150.0 + m) / (1000 + 10 * m)), csv);
        }

        [Fact]
        public void SimpleSavingsReport_LevelLookUpClearedThenSiteTyped_ReportsAtSiteLevel()
        {
            Run(ClearThenTypeLevel);

            // The look-up shows no level once cleared, then Site, which the items block reports at.
            var site = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(Level.Site);
            Assert.Equal(new[] { "", site, Level.Site.ToString() }, domain.GetData<string[]>("levels"));
        }

        /// <summary>
        /// Simple Savings selected in the holder, the text of its level look-up deleted and then
        /// the Site level typed in.
        /// </summary>
        private static void ClearThenTypeLevel()
        {
            ReportJobTests.MakeProject((string)AppDomain.CurrentDomain.GetData("folder")).Dispose();
            Hold(view =>
            {
                view.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(ReportDefinition), EntityId = Application.DataServices.GetReportDefinitionByName("Simple Savings Report").Id });
                var lookUp = (LookUpEdit)view.Controls.Find("lookUpEditReportLevel", true).Single();
                var box = lookUp.Controls.OfType<TextBox>().Single();
                box.Text = "";
                var cleared = lookUp.Text;
                box.Text = Sytebex.UI.Reporting.Infrastructure.Utils.GetDisplayAttribute(Level.Site);
                AppDomain.CurrentDomain.SetData("levels", new[] { cleared, lookUp.Text, view.ViewModel.ProjectItemViewModel.ReportLevel.ToString() });
            });
        }

        /// <summary>
        /// The report named by the domain's "report" run by the holder on the project of
        /// <see cref="MakeRetrofitProject"/>; its document is the domain's "csv".
        /// </summary>
        internal static void RunOnRetrofitProject()
        {
            var domain = AppDomain.CurrentDomain;
            MakeRetrofitProject((string)domain.GetData("folder"));
            Hold(view => domain.SetData("csv", Report(view, Application.DataServices.GetReportDefinitionByName((string)domain.GetData("report")).Id)));
        }

        /// <summary>
        /// Two years of bills of <see cref="ReportJobTests.MakeProject"/>, the meter tuned on 2023 as
        /// <see cref="BaselineScenarioTests.TuneMeter"/> tunes it and given a typical year, under the
        /// pre- and post-retrofit method with the post-retrofit tunings on bills 13-24, as the tuning
        /// view saves them, the usage one by hand at 30 kWh a day.
        /// </summary>
        internal static void MakeRetrofitProject(string folder)
        {
            using (var controller = ReportJobTests.MakeProject(folder, 2))
            {
                var database = controller.Database;
                var services = database.DatabaseServices;
                var meter = BaselineScenarioTests.TuneMeter(database, folder);
                TmyScenarioTests.ImportTypicalYear(database, folder, meter);
                var settings = services.GetCurrectProjectSettings();
                settings.BaselineMethod = BaselineMethod.PreAndPostRetrofit;
                services.ProcessJobs(new List<IJob> { new UpdateProjectSettingsJob(settings, PriorityType.High) });
                // The meter's save refreshes its tunings, which adds the post-retrofit ones.
                meter.Tuning2StartBillNumber = 13;
                meter.Tuning2NumberOfBills = 12;
                services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter) });
                var tuning = services.GetTunings(meter.Id, TuningType.PostRetrofit).Single(x => x.TouType == TouType.Consumption);
                tuning.IsManual = true;
                var baseload = tuning.TuningEquationMembers.Single(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload);
                baseload.RegressionCoefficient = 30;
                services.ProcessJobs(new List<IJob> { new SaveUpdateJob(baseload), new SaveUpdateJob(tuning) });
                services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
                controller.SaveDatabase();
            }
        }

        [Fact]
        public void BaselineBreakout_CostSection_PrintsTheModificationInDollars()
        {
            Run(RunBaselineBreakout);

            // Each month of the modification's $ row is its usage at the month's reference rate.
            var usage = domain.GetData<double[]>("usage");
            var dollars = domain.GetData<double[]>("dollars");
            var rate = domain.GetData<double[]>("rate");
            Assert.True(usage[2] < 0);
            for (var i = 0; i < 12; i++)
                Assert.Equal(usage[i] * rate[i], dollars[i], 6);
            Assert.Contains(string.Join("\t", new[] { "Plant shutdown" }.Concat(dollars.Select(x => x.ToString("n0")))), domain.GetData<string[]>("csv"));
        }

        private static void RunBaselineBreakout()
        {
            var folder = (string)AppDomain.CurrentDomain.GetData("folder");
            using (var controller = ReportJobTests.MakeProject(folder))
            {
                var services = controller.Database.DatabaseServices;
                var meter = BaselineScenarioTests.TuneMeter(controller.Database, folder);
                ModificationTests.SavePlantShutdown(services, meter.Id);
                services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
                controller.SaveDatabase();
            }
            Hold(view =>
            {
                var domain = AppDomain.CurrentDomain;
                domain.SetData("csv", Report(view, Application.DataServices.GetReportDefinitionByName("Baseline Breakout").Id));
                // The usage section's rows, then the $ section's.
                var rows = ((BaselineBreakoutReportDataSet)view.ViewModel.SelectedReport.DataSet).Reference.Cast<DataRow>().ToList();
                double[] Row(string name, int section) => rows.Where(x => (string)x["RowName"] == name).ElementAt(section).ItemArray.OfType<double>().ToArray();
                domain.SetData("usage", Row("Plant shutdown", 0));
                domain.SetData("dollars", Row("Plant shutdown", 1));
                domain.SetData("rate", Row("Reference", 1).Zip(Row("Reference", 0), (cost, use) => cost / use).ToArray());
            });
        }

        [Fact]
        public void VerificationSummary_OfAModificationRepeatingEachYear_PrintsItInTheLastTwelveMonths()
        {
            Run(RunVerificationSummaryOnModification);

            // March 2024 repeats the modification's March 2023 item, 10 % off the bill's 20 kWh a
            // day (2024 has no weather): the report's Modifications and Total are the program's.
            var baseline = domain.GetData<double>("baseline");
            Assert.Contains(string.Format("\t{0:n0}\t0\t{1:n0}\t{1:n0}\t", baseline - 620, baseline),
                domain.GetData<string[]>("csv").Single(x => x.StartsWith("End date: " + new DateTime(2024, 3, 31).ToShortDateString() + "\tQty ")));
        }

        private static void RunVerificationSummaryOnModification()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            using (var controller = ReportJobTests.MakeProject(folder, 2))
            {
                var services = controller.Database.DatabaseServices;
                var meter = BaselineScenarioTests.TuneMeter(controller.Database, folder);
                ModificationTests.SavePlantShutdown(services, meter.Id);
                // The Baseline of bill 15, March 2024.
                domain.SetData("baseline", BaselineScenarioTests.RecalculatedBaselineUsages(services, meter)[14]);
                controller.SaveDatabase();
            }
            Hold(view => domain.SetData("csv", Report(view, Application.DataServices.GetReportDefinitionByName("Verification Summary").Id)));
        }

        [Fact]
        public void TotalMMBtuChart_OfBillsWithDemandReadings_IsTheEnergyOfTheirConsumptionAlone()
        {
            Run(ChartTotalMMBtu);

            // 1000 + 10m kWh a month at 3412.14 Btu a kWh; the 400 kW of each bill is no energy.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => Math.Round((1000 + 10 * m) * 0.00341214, 3)),
                domain.GetData<string[]>("TotalMMBTUChart.points").Select(x => double.Parse(x.Split('=')[1])));
        }

        private static void ChartTotalMMBtu()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var database = controller.Database;
                    var services = database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    // The meter reads on-peak demand, and each bill's reading is 400 kW.
                    meter.MeterTouTypes[TouType.Demand].HasOnPeak = true;
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter.MeterTouTypes[TouType.Demand]) });
                    foreach (var bill in services.GetBills(meter))
                    {
                        bill.SetUsage(TouType.Demand, TouPeriod.OnPeak, 400d.ConvertFrom(meter.MeterTouTypes[TouType.Demand].DisplayUnit));
                        services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                    }
                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
                    Globals.CurrentDatabase = database;
                    ChartPageTests.ShowMeterCharts(services, meter.Id);
                    Globals.CurrentDatabase = null;
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        /// <summary>
        /// The project file of the domain's folder opened as the main form opens it, and the
        /// report holder shown on a form while the job runs; an error on the way is left as the
        /// domain's "error", the captions of the boxes closed on the way as its "boxes".
        /// </summary>
        private static void Hold(Action<ReportHolderView> job)
        {
            var domain = AppDomain.CurrentDomain;
            var mainWindow = new MainWindowViewModel();
            ReportHolderView view = null;
            try
            {
                using (var boxes = new ModalBoxCloser())
                using (var form = new Form { Width = 1280, Height = 900 })
                {
                    // Opened under a name of its own, since the shell's working copy in the temp
                    // folder takes the file's name.
                    var folder = (string)domain.GetData("folder");
                    var path = Path.Combine(folder, Path.GetFileName(folder) + ".CyriRel");
                    File.Move(Path.Combine(folder, "Project.CyriRel"), path);
                    Messages.Request.OpenProject.Send(new OpenProjectMessage { PathToFile = path });
                    view = new ReportHolderView { Dock = DockStyle.Fill };
                    form.Controls.Add(view);
                    form.Show();
                    job(view);
                    ShellViewsTests.DoEvents();
                    domain.SetData("tabs", ((XtraTabControl)view.Controls.Find("reportViewer", true).Single()).TabPages.Select(x => x.Text).ToArray());
                    domain.SetData("boxes", boxes.Captions.ToArray());
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
            finally
            {
                // The next job's holder takes the messages alone.
                if (view != null)
                {
                    Messenger.Default.Unregister(view.ViewModel);
                    Messenger.Default.Unregister(view);
                }
                Messages.Request.CloseProject.Send(new CallbackMessage());
                GC.KeepAlive(mainWindow);
            }
        }

        /// <summary>
        /// The report's node selected and run as the holder's Run button runs it; the lines of its
        /// document as the CSV export writes them.
        /// </summary>
        private static string[] Report(ReportHolderView view, long reportId)
        {
            view.EditorChangeTask(new EditorChangeMessage { EntityType = typeof(ReportDefinition), EntityId = reportId });
            var run = new CreateReportMessage { ReportMessageKind = CreateReportMessage.CreateReportMessageKind.CreateReportRequest };
            Messages.Request.CreateReportRequest.Send(run);
            if (run.ReportCreatingResult != CreateReportMessage.CreateReportMessageKind.ReportCreatedOK)
                throw new InvalidOperationException(view.ViewModel.SelectedReportName + ": " + run.Errors);
            var printingSystem = view.ViewModel.SelectedReport.ReportTemplate.PrintingSystem;
            var csv = Path.Combine((string)AppDomain.CurrentDomain.GetData("folder"), "report.csv");
            printingSystem.ExportToCsv(csv, printingSystem.ExportOptions.Csv);
            return File.ReadAllLines(csv);
        }
    }
}
