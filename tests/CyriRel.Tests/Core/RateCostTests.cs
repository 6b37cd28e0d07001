using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CyriRel.Tests.ImportExport;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The rates job: a meter priced by utility rate takes its simulated actual costs from the
    /// rate group the meter is joined to. Runs in a ProgramDomain, since the project database
    /// reads the program's version.
    /// </summary>
    public class RateCostTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public RateCostTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void SimActualScenario_OfAMeterPricedByUtilityRate_CostsItsUsageAtThePriceOfTheMeterRate()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(PriceMeterByRate);

            Assert.Null(domain.GetData<string>("error"));
            // A price of 0.12 per kWh on bills of 1010 to 1120 kWh.
            var expected = Enumerable.Range(1, 12).Select(m => (1000 + 10 * m) * 0.12m).ToArray();
            Assert.Equal(expected, domain.GetData<decimal[]>("consumptionCosts"));
            Assert.Equal(expected, domain.GetData<decimal[]>("totalCosts"));
        }

        private static void PriceMeterByRate()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                Directory.CreateDirectory(folder);
                var bills = Path.Combine(folder, "bills.csv");
                var lines = new List<string> { "Meter,Account,Utility,Start,End,Usage,Cost,Unit" };
                for (var month = 1; month <= 12; month++)
                {
                    var start = new DateTime(2023, month, 1);
                    lines.Add(string.Format(CultureInfo.InvariantCulture, "Main Meter,A-9,E,{0:yyyy-MM-dd},{1:yyyy-MM-dd},{2},{3},kWh",
                        start, start.AddMonths(1).AddDays(-1), 1000 + 10 * month, 150 + month));
                }
                File.WriteAllLines(bills, lines);

                using (var controller = new InPlaceDatabaseController())
                {
                    controller.CreateDatabase(Path.Combine(folder, "Project.CyriRel"));
                    var services = controller.Database.DatabaseServices;
                    var import = new CsvImport { Path = bills, Template = CsvImportTests.BillTemplate() };
                    foreach (var kind in new[] { CsvImportSteps.Parse, CsvImportSteps.Match, CsvImportSteps.Import })
                    {
                        if (kind == CsvImportSteps.Import)
                            import.ImportMeters.Single().Action = ImportAction.New;
                        controller.Database.ImportExportServices.CsvImporServices.ProcessStep(import, import.NewStep(kind));
                    }
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    var kWh = meter.MeterTouTypes[TouType.Consumption].DisplayUnit;

                    // The rate group, its rate and the meter's link to it, saved as the shell's
                    // editors save them; the rate stores its price per stored unit.
                    var rateGroup = services.CreateRateGroupEntity(services.GetProjectInfo(), "Tariff A");
                    var rate = new Rate
                    {
                        Name = "Flat",
                        RateGroup = rateGroup,
                        EffectiveDate = new DateTime(2023, 1, 1),
                        EffectiveTo = new DateTime(2023, 12, 31),
                        UsageRate = 0.12.ConvertTo(kWh),
                        UsageUnit = kWh,
                        DemandUnit = meter.MeterTouTypes[TouType.Demand].DisplayUnit,
                        BillPeriodDeviation = 10,
                        Season1Active = true
                    };
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(rate, PriorityType.High) });
                    services.ProcessJobs(new List<IJob>
                    {
                        new SaveJob(new MeterRateGroupItem { Meter = new Meter { Id = meter.Id }, RateGroup = new RateGroup { Id = rateGroup.Id } }, PriorityType.Normal)
                    });
                    meter.PricingMode = PricingModeKind.UtilityRate;
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter, PriorityType.High) });

                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });

                    var calculated = services.GetCalculatedBills(meter.Id, ScenarioType.SimActual).OrderBy(x => x.EndDate).ToList();
                    domain.SetData("consumptionCosts", calculated.Select(x => x.GetCost(TouType.Consumption, TouPeriod.SumMax) ?? -1).ToArray());
                    domain.SetData("totalCosts", calculated.Select(x => x.TotalCost).ToArray());
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }
    }
}
