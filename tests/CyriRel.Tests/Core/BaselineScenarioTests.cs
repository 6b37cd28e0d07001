using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Weather;
using CyriRel.Tests.UI;
using Sytebex.Data.Services;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The weather-normalized baseline job: a meter whose site has weather and whose tuning
    /// holds a base load and a heating term gets its Baseline scenario from the tuning's
    /// formula on recalculation. Runs in a ProgramDomain, since the project database reads the
    /// program's version.
    /// </summary>
    public class BaselineScenarioTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public BaselineScenarioTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        // Every day of month m of 2023 has a high of 35 + 4m °F and a low of 25 + 4m °F.
        internal static double MeanTemperature(int month) => 30 + 4 * month;

        [Fact]
        public void BaselineScenario_OfATunedMeterWithWeather_IsTheTuningsBaseLoadAndHeatingDegreeDaysOfEachBill()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(TuneMeterOnWeather);

            Assert.Null(domain.GetData<string>("error"));
            // 20 kWh a day plus 1.5 kWh per °F heating degree day under 65 °F, degree days
            // taken day by day from the mean of the high and the low: 65 - (30 + 4m) while
            // positive, none from September on.
            var expected = Enumerable.Range(1, 12)
                .Select(m => DateTime.DaysInMonth(2023, m) * (20 + 1.5 * Math.Max(65 - MeanTemperature(m), 0)))
                .ToArray();
            var usages = domain.GetData<double[]>("usages");
            Assert.Equal(12, usages.Length);
            for (var i = 0; i < 12; i++)
                Assert.Equal(expected[i], usages[i], 6);
        }

        [Fact]
        public void AnAreaRecalculatedAgain_KeepsOneNormalizedHistoryRowPerMonth()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(RecalculateAreaTwice);

            Assert.Null(domain.GetData<string>("error"));
            Assert.True(domain.GetData<long>("rows") > 0);
            Assert.Equal(domain.GetData<long>("rows"), domain.GetData<long>("rowsAgain"));
        }

        private static void RecalculateAreaTwice()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var database = controller.Database;
                    var services = database.DatabaseServices;
                    var area = services.GetAllAreas().Single();
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(new AreaHistoryItem
                    {
                        Area = new Area { Id = area.Id }, EffectiveDate = new DateTime(2023, 1, 1), PeriodMonth = ModelHelpers.NewPeriodMonth(2023, 1),
                        SquareArea = 1000, PercentConditioned = 100, PercentHeated = 100
                    }, PriorityType.High) });

                    Func<long> rows = () =>
                    {
                        services.ProcessRecalculationJobs(new List<IJob> { new RecalculateAreaJob(area.Id, PriorityType.High) });
                        using (var connection = (System.Data.SQLite.SQLiteConnection)database.OpenConnection())
                            return (long)ProjectFileTests.Scalar(connection, "select count(*) from NormalizedAreaHistoryItem");
                    };
                    domain.SetData("rows", rows());
                    domain.SetData("rowsAgain", rows());
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        [Fact]
        public void AnAreasCutOffHistory_GivesEachMonthTheAreaInEffectThatMonth()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(NormalizeTwoAreasByCutOff);

            Assert.Null(domain.GetData<string>("error"));
            // 1000 from January 2023 and 2000 from July 2023: the months of 2023.
            Assert.Equal(Enumerable.Range(1, 12).Select(m => (202300 + m) + (m < 7 ? ":1000.0" : ":2000.0")), domain.GetData<string>("areas").Split(','));
        }

        private static void NormalizeTwoAreasByCutOff()
        {
            var domain = AppDomain.CurrentDomain;
            try
            {
                using (var controller = ReportJobTests.MakeProject((string)domain.GetData("folder")))
                {
                    var database = controller.Database;
                    var services = database.DatabaseServices;
                    var settings = services.GetCurrectProjectSettings();
                    settings.NormalizationMethod = NormalizationMethod.CutOff;
                    var area = services.GetAllAreas().Single();
                    var jobs = new List<IJob> { new UpdateProjectSettingsJob(settings, PriorityType.High) };
                    foreach (var month in new[] { 1, 7 })
                        jobs.Add(new SaveUpdateJob(new AreaHistoryItem { Area = new Area { Id = area.Id }, EffectiveDate = new DateTime(2023, month, 1), SquareArea = month < 7 ? 1000 : 2000 }, PriorityType.High));
                    services.ProcessJobs(jobs);
                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateAreaJob(area.Id, PriorityType.High) });
                    using (var connection = (System.Data.SQLite.SQLiteConnection)database.OpenConnection())
                        domain.SetData("areas", ProjectFileTests.Scalar(connection, "select group_concat(x) from (select PeriodMonth_Id || ':' || SquareArea x from NormalizedAreaHistoryItem"
                            + " where PeriodMonth_Id between 202301 and 202312 order by PeriodMonth_Id)"));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        [Fact]
        public void RecalculatedTuning_WithACoolingMemberThatHasNoDegreeDays_FitsTheOtherMembersAndGivesItZero()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(FitMeterWithIdleCoolingMember);

            Assert.Null(domain.GetData<string>("error"));
            // The bills' kWh a day (1000 + 10 m over the month's days) fitted on the heating degree
            // days a day under 65 °F (35 - 4 m while positive); no day is over 95 °F.
            var x = Enumerable.Range(1, 12).Select(m => Math.Max(35 - 4.0 * m, 0)).ToArray();
            var y = Enumerable.Range(1, 12).Select(m => (1000 + 10.0 * m) / DateTime.DaysInMonth(2023, m)).ToArray();
            var slope = x.Zip(y, (a, b) => (a - x.Average()) * (b - y.Average())).Sum() / x.Sum(a => (a - x.Average()) * (a - x.Average()));
            var coefficients = domain.GetData<double[]>("coefficients");
            Assert.Equal(y.Average() - slope * x.Average(), coefficients[0], 6);
            Assert.Equal(slope, coefficients[1], 6);
            Assert.Equal(0, coefficients[2]);
        }

        private static void FitMeterWithIdleCoolingMember()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                using (var controller = ReportJobTests.MakeProject(folder))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = TuneMeter(controller.Database, folder);
                    // The twelve bills tuned, the tuning left to the regression, with a cooling
                    // member at 95 °F beside its base load and heating members.
                    meter = services.GetMeterById(meter.Id);
                    meter.TuningStartBillNumber = 1;
                    meter.TuningNumberOfBills = 12;
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter) });
                    var tuning = services.GetTunings(meter.Id, TuningType.PreRetrofit).Single(x => x.TouType == TouType.Consumption);
                    tuning.IsManual = false;
                    var cooling = new TuningEquationMember
                    {
                        Tuning = tuning, TuningEquationMemberKind = TuningEquationMemberKind.Cooling, RegressionCoefficient = 3,
                        BalancePoint = 95.0.ConvertToDatabase(services.GetCurrectProjectSettings().TemperatureUnit)
                    };
                    tuning.TuningEquationMembers.Add(cooling);
                    services.ProcessJobs(new List<IJob> { new SaveUpdateJob(cooling), new SaveUpdateJob(tuning) });

                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });

                    var members = services.GetTunings(meter.Id, TuningType.PreRetrofit).Single(x => x.TouType == TouType.Consumption).TuningEquationMembers;
                    domain.SetData("coefficients", new[] { TuningEquationMemberKind.Baseload, TuningEquationMemberKind.Heating, TuningEquationMemberKind.Cooling }
                        .Select(kind => members.Single(m => m.TuningEquationMemberKind == kind).RegressionCoefficient).ToArray());
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        private static void TuneMeterOnWeather()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                using (var controller = ReportJobTests.MakeProject(folder))
                {
                    var services = controller.Database.DatabaseServices;
                    var meter = TuneMeter(controller.Database, folder);
                    domain.SetData("usages", RecalculatedBaselineUsages(services, meter));
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        /// <summary>
        /// The meter of <see cref="ReportJobTests.MakeProject"/> given the weather of 2023 and a
        /// manual usage tuning of 20 kWh a day plus 1.5 kWh per °F heating degree day under 65 °F.
        /// </summary>
        internal static Meter TuneMeter(ICyriRelDatabase database, string folder)
        {
            var services = database.DatabaseServices;
            var meter = services.GetMeterById(services.GetAllMeters().Single().Id);

            // The weather of 2023 for one location, imported in °F as the weather
            // import does, and chosen for the meter's site as the site editor saves it.
            var hlt = Path.Combine(folder, "weather.hlt");
            File.WriteAllLines(hlt, Enumerable.Range(1, 12).Select(m => "23234,SFO,San Francisco,2023," + m + string.Concat(
                Enumerable.Repeat(string.Format(",{0},{1}", MeanTemperature(m) + 5, MeanTemperature(m) - 5), DateTime.DaysInMonth(2023, m)))));
            var weatherImport = database.ImportExportServices.WeatherImportService;
            var import = new WeatherImport { Path = hlt, UnitId = CommonUnitId.F };
            weatherImport.ProcessStep(import, import.NewStep(WeatherImportSteps.Parse));
            import.Actions["SFO"] = ImportAction.New;
            weatherImport.ProcessStep(import, import.NewStep(WeatherImportSteps.Import));
            var site = services.GetSiteById(meter.Area.Site.Id);
            site.Weather = services.GetAllWeathersOnly().Single();
            services.ProcessJobs(new List<IJob> { new SaveUpdateJob(site, PriorityType.High) });

            // A heating member at a balance point given in °F.
            SaveManualTuning(services, meter, new TuningEquationMember
            {
                TuningEquationMemberKind = TuningEquationMemberKind.Heating,
                BalancePoint = 65.0.ConvertToDatabase(services.GetCurrectProjectSettings().TemperatureUnit),
                RegressionCoefficient = 1.5
            });
            return meter;
        }

        /// <summary>
        /// The meter's usage tuning as the tuning view saves it, coefficients entered by hand: its
        /// base load member at 20 kWh a day and the given member; the meter is then tuned.
        /// </summary>
        internal static void SaveManualTuning(IDatabaseServices services, Meter meter, TuningEquationMember member)
        {
            var tuning = services.GetTunings(meter.Id, TuningType.PreRetrofit).Single(x => x.TouType == TouType.Consumption);
            tuning.IsManual = true;
            tuning.TuningEquationMembers.Single(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Baseload).RegressionCoefficient = 20;
            member.Tuning = tuning;
            tuning.TuningEquationMembers.Add(member);
            var jobs = new List<IJob>(tuning.TuningEquationMembers.Select(x => new SaveUpdateJob(x)));
            jobs.Add(new SaveUpdateJob(tuning));
            services.ProcessJobs(jobs);
            meter.Status = Status.Tuned;
            services.ProcessJobs(new List<IJob> { new SaveUpdateJob(meter) });
        }

        /// <summary>
        /// The meter recalculated as the shell has it recalculated, and the usage (kWh) of its
        /// Baseline bills in order.
        /// </summary>
        internal static double[] RecalculatedBaselineUsages(IDatabaseServices services, Meter meter)
        {
            services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });
            var kWh = meter.MeterTouTypes[TouType.Consumption].DisplayUnit;
            return services.GetCalculatedBills(meter.Id, ScenarioType.Baseline).OrderBy(x => x.EndDate)
                .Select(x => (x.GetUsage(TouType.Consumption, TouPeriod.SumMax) ?? -1).ConvertTo(kWh)).ToArray();
        }
    }
}
