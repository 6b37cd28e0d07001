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
    /// The modifications job: a manual modification on a meter changes the usage of its baseline,
    /// and so of the target built on it, for the bills its items cover; a measure then changes the
    /// target alone. Runs in a ProgramDomain, since the project database reads the program's version.
    /// </summary>
    public class ModificationTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ModificationTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        [Fact]
        public void ManualModificationOnMarch_ChangesBaselineAndTarget_ManualMeasureOnJune_ChangesTargetAlone()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(ModifyMarch);

            Assert.Null(domain.GetData<string>("error"));
            var before = domain.GetData<double[]>("baselineBefore");
            Assert.Equal(12, before.Length);
            Assert.All(before, x => Assert.True(x > 0));
            // The modification takes 10 % off the March bill, whose item spans the whole bill; every
            // other bill keeps its fitline. The target is that baseline less the measure's 20 % on June.
            var baseline = before.Select((x, i) => i == 2 ? x * 0.9 : x).ToArray();
            Assert.Equal(baseline, domain.GetData<double[]>("baselineAfter"), new Close());
            var target = baseline.Select((x, i) => i == 5 ? x * 0.8 : x).ToArray();
            Assert.Equal(target, domain.GetData<double[]>("targetAfter"), new Close());
        }

        private static void ModifyMarch()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                using (var controller = ReportJobTests.MakeProject(folder))
                {
                    var services = controller.Database.DatabaseServices;
                    var meterId = services.GetAllMeters().Single().Id;
                    domain.SetData("baselineBefore", Usage(services, meterId, ScenarioType.Baseline));

                    SavePlantShutdown(services, meterId);

                    // A measure, created and saved as the measure editor does; the editor raises its
                    // repeated items to the first full year of bills.
                    var measure = services.CreateMeasureEntity(new Meter { Id = meterId }, "New Measure", MeasureKind.ManualDirect);
                    measure.Name = "Lighting retrofit";
                    measure.RepeatItemCount = 12;
                    measure.TimePeriodKind = MeasurePeriodKind.Billing;
                    var measureItem = new MeasureItem { EndDate = new DateTime(2023, 6, 30), Measure = measure };
                    measureItem.MeasureItemsData.Add(new MeasureItemData { TouType = TouType.Consumption, MeasureItem = measureItem });
                    measureItem.SetMultiplier(TouType.Consumption, TouPeriod.OnPeak, -20);
                    measure.MeasureItems = new List<MeasureItem> { measureItem };
                    services.ProcessJobs(new List<IJob> { new MeasureSaveOrUpdateJob(measure, PriorityType.Normal) });

                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meterId, PriorityType.High) });

                    domain.SetData("baselineAfter", Usage(services, meterId, ScenarioType.Baseline));
                    domain.SetData("targetAfter", Usage(services, meterId, ScenarioType.Target));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        /// <summary>
        /// "Plant shutdown", taking 10 % off the March bill: created as the modification editor
        /// creates a new one, then given its settings and its one manual item and saved as the
        /// editor saves them.
        /// </summary>
        internal static void SavePlantShutdown(Sytebex.Data.Services.IDatabaseServices services, long meterId)
        {
            var modification = services.CreateModificationEntity(meterId, "New Modification", "", ModificationKind.ManualDirect, TuningType.PreRetrofit, true, true, 0, 0);
            modification.Name = "Plant shutdown";
            modification.TimePeriodKind = ModificationPeriodKind.Billing;
            var item = new ModificationItem { EndDate = new DateTime(2023, 3, 31), Modification = modification };
            item.ModificationItemsData.Add(new ModificationItemData { TouType = TouType.Consumption, ModificationItem = item });
            item.SetMultiplier(TouType.Consumption, TouPeriod.OnPeak, -10);
            modification.ModificationItems = new List<ModificationItem> { item };
            services.ProcessJobs(new List<IJob> { new ModificationSaveOrUpdateJob(modification, PriorityType.Normal) });
        }

        private static double[] Usage(Sytebex.Data.Services.IDatabaseServices services, long meterId, ScenarioType scenarioType)
        {
            return services.GetCalculatedBills(meterId, scenarioType).OrderBy(x => x.EndDate)
                .Select(x => x.GetUsage(TouType.Consumption, TouPeriod.SumMax) ?? -1).ToArray();
        }

        private class Close : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) <= 1e-6 * Math.Max(1, Math.Abs(x));
            public int GetHashCode(double x) => 0;
        }
    }
}
