using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CyriRel.Tests.Core;
using CyriRel.Tests.ImportExport;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.UI.ChartPages;
using Sytebex.UI.Charts;
using Xunit;

namespace CyriRel.Tests.UI
{
    /// <summary>
    /// A chart page bound to a project file as the meter view binds it: the project is made with
    /// the database services the shell's edit service calls, and the page is shown, given the
    /// project's normalization method and loaded with the meter's id.
    /// </summary>
    /// <summary>
    /// A program domain points the process's local application data at its own folder while
    /// its templates are made, so the chart page runs while no other domain runs.
    /// </summary>
    [CollectionDefinition("UI.ChartPage", DisableParallelization = true)]
    public class ChartPageCollection
    {
    }

    [Collection("UI.ChartPage")]
    public class ChartPageTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ChartPageTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void MeterChartPage_ShowsEachMonthOfTheMetersBills_AsUsageCostAndEnergy()
        {
            domain.SetData("path", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N") + ".CyriRel"));

            domain.Run(ShowMeterChartPage);

            var months = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedMonthNames.Take(12);
            // One series a fiscal year, a point a month: the kWh and the cost of each bill, and
            // its energy in MMBtu (3412.14 Btu a kWh).
            Assert.Equal(new[] { "2023" }, domain.GetData<string[]>("ColumnChart2.series"));
            Assert.Equal(months.Select((m, i) => m + "=" + (1100 + 100 * i)), domain.GetData<string[]>("ColumnChart2.points"));
            Assert.Equal(new[] { "2023" }, domain.GetData<string[]>("TotalMoneyChart.series"));
            Assert.Equal(months.Select((m, i) => m + "=" + (101 + i)), domain.GetData<string[]>("TotalMoneyChart.points"));
            Assert.Equal(new[] { "2023" }, domain.GetData<string[]>("TotalMMBTUChart.series"));
            Assert.Equal(months.Select((m, i) => m + "=" + Math.Round((1100 + 100 * i) * 0.00341214, 3)), domain.GetData<string[]>("TotalMMBTUChart.points"));
        }

        [Fact]
        public void ProjectChartPage_OfAnElectricAndAGarbageMeter_ChartsTheGarbageAloneAsItsLast12MonthsGarbage()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(ShowProjectChartPage);

            // The garbage meter's 20 + m yd³ a month, not the electric meter's 1000 + 10m kWh.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => 20.0 + m), domain.GetData<string[]>("AreaChart1.points").Select(x => double.Parse(x.Split('=')[1])));
        }

        /// <summary>
        /// The report tests' project, with its electric meter, given a garbage meter and its bills
        /// by a second CSV import; the project's chart page shown as the project view shows it.
        /// </summary>
        private static void ShowProjectChartPage()
        {
            var folder = (string)AppDomain.CurrentDomain.GetData("folder");
            using (var controller = ReportJobTests.MakeProject(folder))
            {
                var database = controller.Database;
                var bills = Path.Combine(folder, "garbage.csv");
                File.WriteAllLines(bills, new[] { "Meter,Account,Utility,Start,End,Usage,Cost,Unit" }.Concat(Enumerable.Range(1, 12).Select(m => string.Format(CultureInfo.InvariantCulture,
                    "Bin,A-9,B,{0:yyyy-MM-dd},{1:yyyy-MM-dd},{2},40,yd³", new DateTime(2023, m, 1), new DateTime(2023, m, 1).AddMonths(1).AddDays(-1), 20 + m))));
                var import = new CsvImport { Path = bills, Template = CsvImportTests.BillTemplate() };
                foreach (var kind in new[] { CsvImportSteps.Parse, CsvImportSteps.Match, CsvImportSteps.Import })
                {
                    if (kind == CsvImportSteps.Import)
                        import.ImportMeters.Single().Action = ImportAction.New;
                    database.ImportExportServices.CsvImporServices.ProcessStep(import, import.NewStep(kind));
                }
                var services = database.DatabaseServices;
                services.RecalculateMeters();
                Globals.CurrentDatabase = database;
                ShowMeterCharts(services, database.Repository.FindAll<Project>().Single().Id, new ProjectChartPage());
                Globals.CurrentDatabase = null;
            }
        }

        private static void ShowMeterChartPage()
        {
            var domain = AppDomain.CurrentDomain;
            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase((string)domain.GetData("path"));
                var database = controller.Database;
                Globals.CurrentDatabase = database;
                var services = database.DatabaseServices;

                // A site, an area and a meter, as the project tree adds them.
                var project = database.Repository.FindAll<Project>().Single();
                var site = new Site { Name = "Main Campus", Project = project, Country = project.Country, State = project.State };
                Save(services, site);
                var area = new Area { Name = "Library", Site = site, Country = site.Country, State = site.State };
                Save(services, area);
                var meter = services.GetMeterById(services.CreateMeter(new Area { Id = area.Id }).ItemId);

                // A year of monthly bills, entered in the meter's display unit and saved as the
                // bill view saves them: the bill with its consumption item.
                var unit = meter.MeterTouTypes[TouType.Consumption].DisplayUnit;
                var bills = new List<Bill>();
                for (var month = 1; month <= 12; month++)
                {
                    var bill = new Bill { Meter = new Meter { Id = meter.Id }, StartDate = new DateTime(2023, month, 1), TotalCost = 100m + month };
                    bill.EndDate = bill.StartDate.AddMonths(1).AddDays(-1);
                    bill.PeriodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
                    bill.BillItems.Add(new BillItem { Bill = bill, TouType = TouType.Consumption });
                    bill.SetUsage(TouType.Consumption, TouPeriod.OnPeak, (1000d + 100 * month).ConvertFrom(unit));
                    bill.SetCost(TouType.Consumption, TouPeriod.OnPeak, 100m + month);
                    services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                    bills.Add(bill);
                }
                // The meter view then dates the meter's first bill from its bills and saves it.
                meter = services.GetMeterById(meter.Id);
                meter.FirstBillDate = BillRegisterHelpers.CalculateFirstBillStartDate(bills) ?? DateTime.MinValue;
                Save(services, meter);
                services.RecalculateMeters();

                ShowMeterCharts(services, meter.Id);
                Globals.CurrentDatabase = null;
            }
        }

        /// <summary>
        /// The meter's chart page (or the page given) shown on a form, given the project's
        /// normalization method and loaded with the item's id as its view loads it; each chart's
        /// series and points are left as domain data under the chart's name.
        /// </summary>
        internal static void ShowMeterCharts(IDatabaseServices services, long meterId, ChartPageBase page = null)
        {
            var domain = AppDomain.CurrentDomain;
            using (var form = new Form())
            {
                page = page ?? new MeterChartPage();
                page.Dock = DockStyle.Fill;
                form.Controls.Add(page);
                form.Show();
                page.NormalizationMethod = services.GetCurrectProjectSettings().NormalizationMethod;
                page.LoadCharts(meterId);

                // The holders load on threads of their own and bind on the form's thread:
                // each ends with its chart bound or itself hidden for want of data.
                var holders = page.Controls.OfType<Control>().SelectMany(x => x.Controls.OfType<ChartHolder>()).ToList();
                var clock = Stopwatch.StartNew();
                while (holders.Any(x => x.Visible && ((IChart)x.Chart).Chart.Series.Count == 0) && clock.Elapsed < TimeSpan.FromSeconds(60))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                foreach (var holder in holders)
                {
                    var series = ((IChart)holder.Chart).Chart.Series;
                    domain.SetData(holder.ChartName + ".series", series.Select(x => x.Name).ToArray());
                    domain.SetData(holder.ChartName + ".points", series.SelectMany(x => x.Points).Select(x => x.Argument + "=" + Math.Round(x.Value, 3)).ToArray());
                }
            }
        }

        [Fact]
        public void ProjectChartPage_ComparesTheCostPerAreaOfSites_OverAllTheirAreas()
        {
            domain.SetData("path", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N") + ".CyriRel"));

            domain.Run(ShowTwoSitesProjectChartPage);

            // $1,200 a meter a year: one meter on 1000 ft², and three on 1000 + 2000 ft², the
            // 1000 ft² area holding two of them, are both $1.20 a ft² (the larger cost first).
            Assert.Equal(new[] { "North Campus=1.2", "Main Campus=1.2" }, domain.GetData<string[]>("Comparison2.points"));
        }

        private static void ShowTwoSitesProjectChartPage()
        {
            var domain = AppDomain.CurrentDomain;
            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase((string)domain.GetData("path"));
                var database = controller.Database;
                Globals.CurrentDatabase = database;
                var services = database.DatabaseServices;
                var project = database.Repository.FindAll<Project>().Single();
                foreach (var (name, areas) in new[] { ("Main Campus", new[] { (1000, 1) }), ("North Campus", new[] { (1000, 2), (2000, 1) }) })
                {
                    var site = new Site { Name = name, Project = project, Country = project.Country, State = project.State };
                    Save(services, site);
                    foreach (var (squareArea, meters) in areas)
                    {
                        // The area, its floor area since 2022 and its meters, each with a year of
                        // $100 bills.
                        var area = new Area { Name = name + " " + squareArea, Site = site, Country = site.Country, State = site.State };
                        Save(services, area);
                        Save(services, new AreaHistoryItem { Area = area, EffectiveDate = new DateTime(2022, 1, 1), PeriodMonth = ModelHelpers.NewPeriodMonth(2022, 1),
                            SquareArea = squareArea, PercentConditioned = 100, PercentHeated = 100 });
                        services.ProcessRecalculationJobs(new List<IJob> { new RecalculateAreaJob(area.Id, PriorityType.High) });
                        for (var i = 0; i < meters; i++)
                        {
                            var meter = services.GetMeterById(services.CreateMeter(new Area { Id = area.Id }).ItemId);
                            meter.FirstBillDate = new DateTime(2023, 1, 1);
                            Save(services, meter);
                            for (var month = 1; month <= 12; month++)
                            {
                                var bill = new Bill { Meter = new Meter { Id = meter.Id }, StartDate = new DateTime(2023, month, 1), TotalCost = 100m };
                                bill.EndDate = bill.StartDate.AddMonths(1).AddDays(-1);
                                bill.PeriodMonth = ModelHelpers.NewPeriodMonth(bill.EndDate);
                                bill.BillItems.Add(new BillItem { Bill = bill, TouType = TouType.Consumption });
                                services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                            }
                        }
                    }
                }
                services.RecalculateMeters();

                ShowMeterCharts(services, project.Id, new ProjectChartPage());
                Globals.CurrentDatabase = null;
            }
        }

        /// <summary>
        /// What the shell's edit service does to save an entity: one high-priority save job.
        /// </summary>
        private static void Save(IDatabaseServices services, object entity)
        {
            services.ProcessJobs(new List<IJob> { new SaveUpdateJob(entity, PriorityType.High) });
        }
    }
}
