using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Reports;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Weather;
using CyriRel.Tests.UI;
using Xunit;

namespace CyriRel.Tests.Core
{
    /// <summary>
    /// The typical-year job: under the pre- and post-retrofit baseline method, a tuned meter whose
    /// site has typical-year weather gets twelve TMY bills of its Baseline scenario on
    /// recalculation, the tuning's formula applied to the typical year's days.
    /// </summary>
    public class TmyScenarioTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public TmyScenarioTests(ProgramDomain domain)
        {
            this.domain = domain;
        }

        // Month m of the typical year is taken from the year 1990 + m (February from the leap year
        // 1992); each of its days has a high of 2m °C and a low of 2m - 10 °C.
        private static int Year(int month) => 1990 + month;

        [Fact]
        public void TmyBaselineBills_OfATunedMeterWithTypicalYearWeather_AreTheTuningOnTheTypicalYearsDays()
        {
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));

            domain.Run(TuneMeterOnTypicalYear);

            Assert.Null(domain.GetData<string>("error"));
            Assert.Equal(Enumerable.Range(1, 12), domain.GetData<int[]>("months"));
            var days = Enumerable.Range(1, 12).Select(m => DateTime.DaysInMonth(Year(m), m)).ToArray();
            Assert.Equal(days, domain.GetData<int[]>("days"));
            // 20 kWh a day plus 1.5 kWh per °F heating degree day under 65 °F: the daily mean of
            // 2m - 5 °C is 23 + 3.6m °F, so 42 - 3.6m degree days a day, none in December.
            var usages = domain.GetData<double[]>("usages");
            for (var m = 1; m <= 12; m++)
                Assert.Equal(days[m - 1] * (20 + 1.5 * Math.Max(42 - 3.6 * m, 0)), usages[m - 1], 6);
        }

        private static void TuneMeterOnTypicalYear()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = (string)domain.GetData("folder");
            try
            {
                using (var controller = ReportJobTests.MakeProject(folder))
                {
                    var database = controller.Database;
                    var services = database.DatabaseServices;
                    var meter = BaselineScenarioTests.TuneMeter(database, folder);

                    ImportTypicalYear(database, folder, meter);

                    // TMY bills are made under the pre- and post-retrofit baseline method, set as
                    // the settings page saves it.
                    var settings = services.GetCurrectProjectSettings();
                    settings.BaselineMethod = BaselineMethod.PreAndPostRetrofit;
                    services.ProcessJobs(new List<IJob> { new UpdateProjectSettingsJob(settings, PriorityType.High) });

                    services.ProcessRecalculationJobs(new List<IJob> { new RecalculateMeterJob(meter.Id, PriorityType.High) });

                    // The TMY bills as the normalized savings reports read them.
                    var kWh = meter.MeterTouTypes[TouType.Consumption].DisplayUnit;
                    var bills = ReportServicesUtils.QueryTMYMeterBills(meter.Id, ScenarioType.Baseline, database);
                    domain.SetData("months", bills.Select(x => x.TMYMonth).ToArray());
                    domain.SetData("days", bills.Select(x => x.Days).ToArray());
                    domain.SetData("usages", bills.Select(x => (x.Consumption(TouPeriod.SumMax) ?? -1).ConvertTo(kWh)).ToArray());
                }
            }
            catch (Exception e)
            {
                domain.SetData("error", e.ToString());
            }
        }

        /// <summary>
        /// A short typical-year file in °C through the weather import, chosen as the TMY weather
        /// of the meter's site as the site editor saves it.
        /// </summary>
        internal static void ImportTypicalYear(ICyriRelDatabase database, string folder, Meter meter)
        {
            var services = database.DatabaseServices;
            var tmy = Path.Combine(folder, "weather.tmy");
            File.WriteAllLines(tmy, new[] { "724940,\"SAN FRANCISCO INTL\",CA", "Date (MM/DD/YYYY),Hi Dry-Bulb (C),Lo Dry-Bulb (C)" }
                .Concat(Enumerable.Range(1, 12).SelectMany(m => Enumerable.Range(1, DateTime.DaysInMonth(Year(m), m)).Select(d =>
                    string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy},{1},{2}", new DateTime(Year(m), m, d), 2 * m, 2 * m - 10)))));
            var weatherImport = database.ImportExportServices.WeatherImportService;
            var import = new WeatherImport { Path = tmy, UnitId = CommonUnitId.C, IsTMY = true };
            weatherImport.ProcessStep(import, import.NewStep(WeatherImportSteps.Parse));
            import.Actions["724940"] = ImportAction.New;
            weatherImport.ProcessStep(import, import.NewStep(WeatherImportSteps.Import));
            var site = services.GetSiteById(meter.Area.Site.Id);
            site.WeatherTMY = services.GetAllTMYWeathers().Single();
            services.ProcessJobs(new List<IJob> { new SaveUpdateJob(site, PriorityType.High) });
        }
    }
}
