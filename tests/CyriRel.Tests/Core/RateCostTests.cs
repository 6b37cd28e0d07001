/*
 * Tests utility-rate pricing of a meter's simulated actual bills, both through the full
 * save-and-recalculate path and by calling the resolver and cost calculator directly. Each test
 * gives the shared ProgramDomain a fresh folder, runs one static method inside it and reads back
 * the values that method stored with SetData. Each method builds the report tests' project in that
 * folder, expects it to hold exactly one meter, does its pricing, then stores its results or any
 * exception text under "error". The tests assert that no error was stored before comparing values,
 * so a thrown exception surfaces as its own text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using CyriRel.Tests.UI;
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
        /// <summary>
        /// Shared by every test in the class through xUnit's class fixture, so tests pass data only
        /// by key and must not rely on earlier values.
        /// </summary>
        private readonly ProgramDomain domain;

        public RateCostTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void SimActualScenario_OfAMeterPricedByUtilityRate_CostsItsUsageAtThePriceOfTheMeterRate()
        {
            // A new GUID-named folder per test keeps each project apart even though the domain is
            // shared.
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(PriceMeterByRate);

            Assert.Null(domain.GetData<string>("error"));
            // A price of 0.12 per kWh on bills of 1010 to 1120 kWh.
            var expected = Enumerable.Range(1, 12).Select(m => (1000 + 10 * m) * 0.12m).ToArray();
            // Month 1 gives 1010 × 0.12 = 121.2 and month 12 gives 1120 × 0.12 = 134.4.
            Assert.Equal(expected, domain.GetData<decimal[]>("consumptionCosts"));
            // The rate sets only a usage price, so each bill's total is expected to equal its
            // consumption cost.
            Assert.Equal(expected, domain.GetData<decimal[]>("totalCosts"));
        }

        [Fact]
        public void BaselineCostsByUtilityRate_OfABillWithNoSourceBill_LeaveThatBillUnpriced()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(PriceBillWithNoSourceByRate);

            Assert.Null(domain.GetData<string>("error"));
            // Both values fall back to -1 when no cost exists, so a bill that stays unpriced also
            // passes.
            Assert.Equal(domain.GetData<decimal>("before"), domain.GetData<decimal>("after"));
        }

        [Fact]
        public void SimActualBilledDemand_OfABillAcrossARateChange_TakesTheLaterRatesPowerFactorAdjustmentForItsDays()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(PriceAcrossPowerFactorRateChange);

            Assert.Null(domain.GetData<string>("error"));
            // 100 kW at a PF of 0.8, raised by the later rate by 0.9 / 0.8 = 1.125 on 15 of the
            // bill's 30 days: 100 * (1 + 0.125 * 15 / 30) = 106.25 kW, at 10 $/kW.
            Assert.Equal(new[] { 106.25, 1062.5 }, domain.GetData<double[]>("billedDemand"));
        }

        /// <summary>
        /// The April bill of the report tests' project, read at 100 kW and a PF of 0.8, priced as
        /// simulated actual by utility rate against a rate group of two rates charging 10 $/kW,
        /// the later one from 16 April with a power-factor item that raises demand by 0.9 / PF
        /// below a PF of 0.9. Its billed demand and billed demand cost.
        /// </summary>
        private static void PriceAcrossPowerFactorRateChange()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    var kW = meter.MeterTouTypes[TouType.Demand].DisplayUnit;
                    // Usage is set on the on-peak period below, so the demand type is marked as
                    // having one.
                    meter.MeterTouTypes[TouType.Demand].HasOnPeak = true;
                    var april = services.GetBills(meter).Single(x => x.StartDate == new DateTime(2023, 4, 1));
                    april.SetUsage(TouType.Demand, TouPeriod.OnPeak, 100d.ConvertFrom(kW));
                    april.SetUsage(TouType.PF, TouPeriod.OnPeak, 0.8);

                    var rateGroup = new RateGroup();
                    // Three boundaries make two rates, each ending the day before the next starts:
                    // the first runs to 15 April 2023, the second from 16 April to 31 December
                    // 2023.
                    var dates = new[] { new DateTime(2023, 1, 1), new DateTime(2023, 4, 16), new DateTime(2024, 1, 1) };
                    for (var i = 0; i < 2; i++)
                    {
                        var rate = new Rate { Id = i + 1, RateGroup = rateGroup, IsComplicated = true, EffectiveDate = dates[i], EffectiveTo = dates[i + 1].AddDays(-1) };
                        var item = new RateDemandItem { Rate = rate };
                        // The charge of 10 $/kW is converted to a charge per stored unit, matching
                        // the stored demand usage.
                        item.RateDemandTOUPeriods.Add(new RateDemandTOUPeriod { RateDemandItem = item, Charge1 = 10d.ConvertTo(kW) });
                        rate.RateDemandItems.Add(item);
                        rateGroup.Rates.Add(rate);
                        // Only the second rate gets the power-factor item, so only the bill's days
                        // from 16 April are adjusted.
                        if (i == 1)
                            rate.RatePowerFactorItem = new RatePowerFactorItem { Rate = rate, PFOption = 1, Opt2Cond1Active = true, Opt2Cond1Value = 0.9, Opt2Calc2Active = true, Opt2Calc2Value1 = 0.9 };
                    }

                    // Only the one rate group is passed, and a single bill goes in, so Single
                    // takes its one result.
                    var bill = new SimActualResolver(new RateSettings { PricingMode = PricingModeKind.UtilityRate }, new List<RateGroup> { rateGroup }, null,
                        meter.MeterTouTypes.Values.ToList(), null, new List<MeterMonthlyMinimum>(), new List<MeterMonthlyMaximum>())
                        .ResolveScenario(new List<Bill> { april }).Single();
                    // Rounding to six places lets the exact doubles 106.25 and 1062.5 compare
                    // equal.
                    domain.SetData("billedDemand", new[] { Math.Round(bill.GetUsage(TouType.BilledDemand, TouPeriod.SumMax).Value.ConvertTo(kW), 6),
                        Math.Round((double)bill.GetCost(TouType.BilledDemand, TouPeriod.SumMax).Value, 6) });
                }
            }
            catch (Exception e)
            {
                // The exception text is stored rather than rethrown so the test can show it
                // through its null check.
                domain.SetData("error", e.ToString());
            }
        }

        /// <summary>
        /// The meter's simulated actual bills priced by utility rate against its bills, the last
        /// one moved a month past every bill, so it has no source bill of its own.
        /// </summary>
        private static void PriceBillWithNoSourceByRate()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    // Ordering by end date lines the source bills up with the calculated bills
                    // ordered the same way.
                    var sourceBills = services.GetBills(meter).OrderBy(x => x.EndDate).ToList();
                    var calculated = services.GetCalculatedBills(meter.Id, ScenarioType.SimActual).OrderBy(x => x.EndDate).ToList();
                    var last = calculated.Last();
                    // The start moves a month and the end is rebuilt from it, so a bill starting 1
                    // December 2023 would run 1 to 31 January 2024, past every source bill.
                    last.StartDate = last.StartDate.AddMonths(1);
                    last.EndDate = last.StartDate.AddMonths(1).AddDays(-1);
                    // The period month is rebuilt so that it agrees with the shifted dates.
                    last.PeriodMonth = new PeriodMonth { Year = last.StartDate.Year, Month = last.StartDate.Month, StartDate = last.StartDate, EndDate = last.EndDate };
                    // -1 stands in for a missing cost so that before and after can always be
                    // compared.
                    domain.SetData("before", last.GetCost(TouType.Consumption, TouPeriod.SumMax) ?? -1);

                    // An empty rate-group list is passed, so no rate is available to price any
                    // bill.
                    var costs = new CostCalculator(new RateSettings { PricingMode = PricingModeKind.UtilityRate }, new List<RateGroup>(),
                        meter.MeterTouTypes.Values.ToList(), null,
                        new List<MeterMonthlyMinimum>(), new List<MeterMonthlyMaximum>());
                    // The shifted bill has no source bill covering its dates, and the test expects
                    // its cost to be left as it was.
                    costs.CalculateAllBillsCost(sourceBills, calculated, ScenarioType.Baseline);
                    domain.SetData("after", last.GetCost(TouType.Consumption, TouPeriod.SumMax) ?? -1);
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        private static void PriceMeterByRate()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                using (var controller = ReportJobTests.MakeProject(folder))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    // The meter's display unit for consumption, used to store the per-kWh price in
                    // stored units.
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
                    // The rate is saved first, then the meter's link to its group, then the
                    // meter's pricing mode; recalculation comes last so it reads all three.
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(rate, PriorityType.High) });
                    services.ProcessJobs(new List<IJob>
                    {
                        new SaveJob(new MeterRateGroupItem { Meter = new Meter { Id = meter.Id }, RateGroup = new RateGroup { Id = rateGroup.Id } }, PriorityType.Normal)
                    });
                    meter.PricingMode = PricingModeKind.UtilityRate;
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter, PriorityType.High) });

                    // Recalculation rebuilds the simulated actual bills that are read back below.
                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });

                    var calculated = services.GetCalculatedBills(meter.Id, ScenarioType.SimActual).OrderBy(x => x.EndDate).ToList();
                    // Bills are ordered by end date so month 1 comes first, matching the expected
                    // array.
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
