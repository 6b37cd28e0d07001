using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using CyriRel.Tests.UI;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// A meter priced by average utility rates: its simulated actual bills take each source
    /// bill's usage and demand rates (cost over usage), beside the bill's kept monthly charge,
    /// unless a maximum rate caps them; one priced by the average total rate alike.
    /// </summary>
    public class AverageUtilityPricingTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public AverageUtilityPricingTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        // The bills of month m: the imported 1000 + 10 m kWh at 0.15 $/kWh, 40 + m kW at 10 $/kW
        // and a monthly charge of 25 $, kept as the bill's misc cost.
        private static decimal Total(int month, decimal kWhRate, decimal kWRate) => (1000 + 10 * month) * kWhRate + (40 + month) * kWRate + 25;

        [Fact]
        public void SimActualTotals_AreTheBillsUsageDemandAndMonthlyCharge_CappedOnlyInTheMonthsWithAMaximum()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(PriceByAverageUtility);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal(Enumerable.Range(1, 12).Select(m => Total(m, 0.15m, 10)), domain.GetData<decimal[]>("noMaximum"));
            // Monthly maximums of 0.12 $/kWh and 8 $/kW in March and August alone.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => m == 3 || m == 8 ? Total(m, 0.12m, 8) : Total(m, 0.15m, 10)),
                domain.GetData<decimal[]>("monthlyMaximum"));
        }

        [Fact]
        public void SimActualTotals_OfTheYearAfterTheBaseYear_TakeTheLastBaseBillsMaximum()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
            domain.SetData("years", 2);
            domain.SetData("mode", PricingModeKind.AverageUtility);
            domain.SetData("maximumEnd", new DateTime(2023, 12, 31));
            domain.SetData("escalate", true);

            domain.Run(PriceWithOneMonthlyMaximum);

            Assert.Null(domain.GetData<string>("error"));
            // The bills of 2023 and 2024, 1000 + 10 n kWh for 150 + n $ in the n-th month; a
            // maximum of 0.12 $/kWh on December 2023, the last bill of the base year as the
            // monthly maximum screen saves it, escalated by 0 % to December 2024.
            var totals = domain.GetData<decimal[]>("totals");
            Assert.Equal(new[] { 0.12m * 1120, 0.12m * 1240 }, new[] { totals[11], totals[23] });
        }

        [Fact]
        public void SimActualTotals_ByTheAverageTotalRate_AreCappedOnlyInTheMonthsWithAMaximum()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
            domain.SetData("years", 1);
            domain.SetData("mode", PricingModeKind.AverageTotal);
            domain.SetData("maximumEnd", new DateTime(2023, 3, 31));
            domain.SetData("escalate", false);

            domain.Run(PriceWithOneMonthlyMaximum);

            Assert.Null(domain.GetData<string>("error"));
            // The imported bills, 1000 + 10 m kWh for 150 + m $; a monthly maximum of 0.12 $/kWh
            // in March alone.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => m == 3 ? 0.12m * 1030 : 150 + m), domain.GetData<decimal[]>("totals"));
        }

        /// <summary>
        /// The report tests' project over the domain's "years" of bills, its meter priced by the
        /// domain's "mode" with one monthly maximum of 0.12 $/kWh on the bill ending "maximumEnd";
        /// with "escalate", that bill's end is the escalation date, as the monthly maximum screen
        /// saves it. The simulated actual totals are the domain's "totals".
        /// </summary>
        private static void PriceWithOneMonthlyMaximum()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder"), (int)domain.GetData("years")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    var maximumEnd = (DateTime)domain.GetData("maximumEnd");
                    meter.PricingMode = (PricingModeKind)domain.GetData("mode");
                    meter.PricingMaximumMode = PricingMaximumKind.MonthlyMaximum;
                    if ((bool)domain.GetData("escalate"))
                        meter.MonthlyMaximumEscalationDate = maximumEnd.ToShortDateString();
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter, PriorityType.High),
                        new SaveUpdateJob(new MeterMonthlyMaximum { Meter = meter, EndDate = maximumEnd, PricingMaximumUsage = 0.12m }, PriorityType.Normal) });
                    domain.SetData("totals", Recalculate(services, meter.Id));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        private static void PriceByAverageUtility()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = services.GetMeterById(services.GetAllMeters().Single().Id);
                    var kW = meter.MeterTouTypes[TouType.Demand].DisplayUnit;
                    meter.MeterTouTypes[TouType.Demand].HasOnPeak = true;
                    meter.PricingMode = PricingModeKind.AverageUtility;
                    meter.HasMisc = true;
                    meter.IsPricingAdjustMisc = true;
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter, PriorityType.High), new SaveUpdateJob(meter.MeterTouTypes[TouType.Demand], PriorityType.High) });

                    foreach (var bill in services.GetBills(meter))
                    {
                        var month = bill.EndDate.Month;
                        bill.SetUsage(TouType.Demand, TouPeriod.OnPeak, (40d + month).ConvertFrom(kW));
                        bill.SetCost(TouType.Demand, TouPeriod.OnPeak, 10m * (40 + month));
                        bill.SetCost(TouType.Consumption, TouPeriod.OnPeak, 0.15m * (1000 + 10 * month));
                        bill.MiscCost = 25;
                        bill.TotalCost = Total(month, 0.15m, 10);
                        services.ProcessJobs(new List<IJob> { new BillSaveJob(bill, PriorityType.Low) });
                    }
                    domain.SetData("noMaximum", Recalculate(services, meter.Id));

                    meter.PricingMaximumMode = PricingMaximumKind.MonthlyMaximum;
                    var jobs = new List<IJob> { new SaveUpdateJob(meter, PriorityType.High) };
                    foreach (var month in new[] { 3, 8 })
                        jobs.Add(new SaveUpdateJob(new MeterMonthlyMaximum { Meter = meter, EndDate = new DateTime(2023, month + 1, 1).AddDays(-1), PricingMaximumUsage = 0.12m, PricingMaximumDemand = 8 }, PriorityType.Normal));
                    services.ProcessJobs(jobs);
                    domain.SetData("monthlyMaximum", Recalculate(services, meter.Id));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        private static decimal[] Recalculate(Sytebex.Data.Services.IDatabaseServices services, long meterId)
        {
            services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meterId, PriorityType.High) });
            return services.GetCalculatedBills(meterId, ScenarioType.SimActual).OrderBy(x => x.EndDate).Select(x => Math.Round(x.TotalCost, 6)).ToArray();
        }
    }
}
