/*
 * Tests the Metrix import: a Metrix project built in code is serialized to JSON, MetrixDataLoader
 * loads it into a new project file, and the file is reopened to read back what was stored. The
 * load and the read-back run in a ProgramDomain, with inputs and results passed as named AppDomain
 * data. Expected values are computed with the same helpers that built the project, High and the
 * usage functions given to NewMeter. They are converted with each unit's multiplier and offset
 * read from the file, so the checks hold whatever values the units table holds. The Theory calls
 * MetrixHelper.CalculateReportingMonth directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using CyriRel.Tests.Core;
using MetrixCom;
using Newtonsoft.Json;
using NHibernate;
using NHibernate.Linq;
using Sytebex.Data.Database;
using Sytebex;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Metrix;
using Xunit;
using MxProject = MetrixCom.Project;
using MxSite = MetrixCom.Site;
using MxArea = MetrixCom.Area;
using MxMeter = MetrixCom.Meter;
using MxBill = MetrixCom.Bill;
using MxBillItem = MetrixCom.BillItem;
using MxWeather = MetrixCom.Weather;
using MxUtility = MetrixCom.Utility;

namespace CyriRel.Tests.Metrix
{
    /// <summary>
    /// A ProgramDomain points the templates at a folder of its own through the process's
    /// environment, so the import tests run apart from the other test classes.
    /// </summary>
    [CollectionDefinition("Metrix import", DisableParallelization = true)]
    public class MetrixImportCollection
    {
    }

    /// <summary>
    /// The Metrix import as the import program runs it: a Metrix project (the stand-in's JSON) is
    /// loaded by MetrixDataLoader into a new project file made by the InPlace controller. The
    /// import runs in a ProgramDomain, since the loader writes the entry assembly's version.
    /// </summary>
    [Collection("Metrix import")]
    public class MetrixImportTests : IClassFixture<ProgramDomain>
    {
        /// <summary>
        /// These are the mean daily highs of the two sites' generated weather. The tests pass them
        /// to High again to recompute expected temperatures.
        /// </summary>
        private const float NorthHigh = 50f, SouthHigh = 70f;

        private readonly ProgramDomain domain;
        private readonly string folder;

        public MetrixImportTests(ProgramDomain domain)
        {
            this.domain = domain;
            // Each test instance gets its own folder. The project file and the JSON are both
            // written there, and the fails log is expected beside the JSON.
            folder = Path.Combine(domain.Folder, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
        }

        [Fact]
        public void Import_WritesTheSitesMetersAndBillsOfAnEnglishProject_ConvertedToSI()
        {
            var mxPath = WriteMetrixProject(PlantProject());

            Import(mxPath, UnitSystem.Si);

            Assert.False(domain.GetData<bool>("hasFails"));
            Assert.Equal("Metrix Plant|Si|True", domain.GetData<string>("project"));
            Assert.Equal(new[] { "North Plant|N01|Main Building", "South Office|S01|Office" }, domain.GetData<string[]>("sites"));

            // Areas, temperatures and balance points go through SI on their way in and are stored
            // in the file's own units: ft² and the temperature unit of the units table, °C for
            // the balance points.
            var units = domain.GetData<Dictionary<string, double[]>>("units");
            // The area given as 50000 ft² is expected back through the ft² unit row.
            Assert.Equal(ToDatabase(50000, units["ft²"]), domain.GetData<double>("North Plant.area"), 0.001);
            // 2021 is not a leap year, so the weather has 365 days.
            Assert.Equal(365, domain.GetData<int>("N01.days"));
            // The first day's high is High(50, 0). The last low is High(70, 364) − 18, because
            // NewSite sets each low 18 below its high.
            Assert.Equal(ToDatabase(High(NorthHigh, 0), units["°F"]), domain.GetData<double>("N01.first.high"), 0.001);
            Assert.Equal(ToDatabase(High(SouthHigh, 364) - 18, units["°F"]), domain.GetData<double>("S01.last.low"), 0.001);
            // The balance points 55 and 65 °F are stored in °C: (55 − 32) / 1.8 ≈ 12.778 and (65 −
            // 32) / 1.8 ≈ 18.333.
            Assert.Equal((55 - 32) / 1.8, domain.GetData<double>("Main Electric.heating"), 3);
            Assert.Equal((65 - 32) / 1.8, domain.GetData<double>("Main Electric.cooling"), 3);

            // Three meters of a year of bills each; usage goes to the database unit through the
            // unit named in the Metrix meter, demand only where the meter bills it.
            Assert.Equal(new[] { "Chiller Electric", "Main Electric", "Office Gas" }, domain.GetData<string[]>("meters"));
            var mainBills = domain.GetData<string[]>("Main Electric.bills");
            Assert.Equal(12, mainBills.Length);
            // January: 10000 + 500 × 1 = 10500 kWh at 0.12 costs 1260. December: 10000 + 500 × 12
            // = 16000 kWh costs 1920. Demand is 40 kW in both.
            Assert.Equal(BillLine(2021, 1, ToDatabase(10500, units["kWh"]), 1260m, ToDatabase(40, units["kW"])), mainBills[0]);
            Assert.Equal(BillLine(2021, 12, ToDatabase(16000, units["kWh"]), 1920m, ToDatabase(40, units["kW"])), mainBills[11]);
            // Chiller in June: 3000 + 10 × 6 = 3060 kWh, × 0.12 = 367.2, with no demand.
            Assert.Equal(BillLine(2021, 6, ToDatabase(3000 + 60, units["kWh"]), 367.2m, null), domain.GetData<string[]>("Chiller Electric.bills")[5]);
            // Gas in March: 300 + 10 × 3 = 330, × 1.2 = 396. The usage is read back against the
            // "therm" unit, while the Metrix meter names "therms".
            Assert.Equal(BillLine(2021, 3, ToDatabase(330, units["therm"]), 396m, null), domain.GetData<string[]>("Office Gas.bills")[2]);
        }

        [Fact]
        public void Import_LogsAMeterItCannotPlace_BesideTheMetrixFile_AndImportsTheRest()
        {
            var project = PlantProject();
            // The South Office's only meter is given the utility value 99 and renamed so that it
            // can be found in the log.
            var unknown = project.Sites.Items[1].Areas.Items[0].Meters.Items[0];
            unknown.MeterName = "Unknown Meter";
            unknown.Utility = (MxUtility)99;
            var mxPath = WriteMetrixProject(project);

            Import(mxPath, UnitSystem.Ip);

            Assert.True(domain.GetData<bool>("hasFails"));
            // Office Gas is missing, and both North Plant meters are still imported.
            Assert.Equal(new[] { "Chiller Electric", "Main Electric" }, domain.GetData<string[]>("meters"));
            // The log is expected beside Plant.json, named after it, with one line naming the
            // meter, area and site.
            var fails = File.ReadAllLines(Path.Combine(folder, "Plant.import_fails.txt"));
            Assert.Single(fails);
            Assert.StartsWith("Meter: Unknown Meter, Area: Office, Site: South Office - Error Message: ", fails[0]);
        }

        /// <summary>
        /// With Ending and cut-off day 15, a bill after the 15th counts for the next month's end
        /// and one on the 15th for its own. With Starting, a bill before the 15th counts for the
        /// previous month's end, for example 2020-03-10 gives the leap day 2020-02-29.
        /// </summary>
        [Theory]
        [InlineData("2021-03-20", 15, MetrixCom.BillCutOffType.Ending, "2021-04-30")]
        [InlineData("2021-03-15", 15, MetrixCom.BillCutOffType.Ending, "2021-03-31")]
        [InlineData("2021-04-20", 15, MetrixCom.BillCutOffType.Ending, "2021-05-31")]
        [InlineData("2020-03-10", 15, MetrixCom.BillCutOffType.Starting, "2020-02-29")]
        [InlineData("2021-03-15", 15, MetrixCom.BillCutOffType.Starting, "2021-03-31")]
        [InlineData("2021-06-10", 15, MetrixCom.BillCutOffType.Starting, "2021-05-31")]
        public void CalculateReportingMonth_MovesABillPastTheCutOffDay_ToTheMonthItCountsFor(string billDate, int cutOffDay, MetrixCom.BillCutOffType cutOffType, string reportingMonth)
        {
            Assert.Equal(DateTime.Parse(reportingMonth), MetrixHelper.CalculateReportingMonth(DateTime.Parse(billDate), cutOffDay, cutOffType));
        }

        private void Import(string mxPath, UnitSystem target)
        {
            // The method run in the domain takes no parameters, so its three inputs are set as
            // domain data first.
            domain.SetData("path", Path.Combine(folder, "Plant.CyriRel"));
            domain.SetData("mxPath", mxPath);
            domain.SetData("target", target);
            domain.Run(ImportIntoNewProjectFile);
        }

        /// <summary>
        /// Runs in the domain: a new project file, the import into it as the import program joins
        /// it, then what the file holds, read back through a new controller.
        /// </summary>
        private static void ImportIntoNewProjectFile()
        {
            var data = AppDomain.CurrentDomain;
            var path = (string)data.GetData("path");

            // An empty project file is first created, saved and closed. The load then works on an
            // existing file that is opened again.
            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase(path);
                controller.SaveDatabase();
                controller.CloseDatabase();
            }

            using (var controller = new InPlaceDatabaseController())
            {
                controller.OpenDatabase(path);
                var loader = new MetrixDataLoader
                {
                    ProjectPath = (string)data.GetData("mxPath"),
                    TargetUnitSystem = (UnitSystem)data.GetData("target")
                };
                // Erasing runs before Load. The checks below expect the file to hold only the
                // imported sites and meters.
                loader.EraseDefaultProjectStructure(controller.Database);
                loader.Load(controller.Database);
                // HasFails is stored while the loader is still in hand, before the database
                // closes.
                data.SetData("hasFails", loader.HasFails);
                controller.CloseDatabase();
            }

            using (var controller = new InPlaceDatabaseController())
            {
                // A third controller reopens the file, so the checks see what was saved and not
                // what the loader held in memory.
                controller.OpenDatabase(path);
                var database = controller.Database;
                using (IDbConnection connection = database.OpenConnection())
                using (ISession session = database.SessionFactory.OpenSession(connection))
                {
                    var project = session.Query<Sytebex.Data.Model.Project>().Single();
                    var settings = session.Query<ProjectSettings>().Single();
                    data.SetData("project", string.Join("|", project.Name, settings.UnitSystem, settings.IsImportedFromMetrix));
                    // Maps each unit name to [Multiplier, Offset], the pair ToDatabase applies.
                    // ToDictionary throws if two units share a name.
                    data.SetData("units", session.Query<Unit>().ToList().ToDictionary(x => x.Name, x => new[] { x.Multiplier, x.Offset }));

                    // ToList comes before OrderBy, so the sorting runs in memory and not through
                    // NHibernate's LINQ provider.
                    var sites = session.Query<Sytebex.Data.Model.Site>().ToList().OrderBy(x => x.Name).ToList();
                    data.SetData("sites", sites.Select(x => string.Join("|", x.Name, x.Weather.LocationId, string.Join(",", x.Areas.Select(a => a.Name)))).ToArray());
                    foreach (var site in sites)
                    {
                        // Single expects exactly one area history item, matching the one NewSite
                        // adds.
                        data.SetData(site.Name + ".area", site.Areas[0].AreaHistoryItems.Single().SquareArea);
                        var days = site.Weather.WeatherDays.Values.OrderBy(x => x.Date).ToList();
                        data.SetData(site.Weather.LocationId + ".days", days.Count);
                        data.SetData(site.Weather.LocationId + ".first.high", days.First().HighTemperature);
                        data.SetData(site.Weather.LocationId + ".last.low", days.Last().LowTemperature);
                    }

                    var meters = session.Query<Sytebex.Data.Model.Meter>().ToList().OrderBy(x => x.Name).ToList();
                    data.SetData("meters", meters.Select(x => x.Name).ToArray());
                    foreach (var meter in meters)
                    {
                        // Each bill becomes a line of end date, consumption usage, total cost and
                        // demand. Consumption has to be a single item, and demand is null where
                        // the bill has none.
                        data.SetData(meter.Name + ".bills", meter.Bills.OrderBy(x => x.EndDate).Select(x => BillLine(x.EndDate.Year, x.EndDate.Month,
                            x.BillItems.Single(i => i.TouType == TouType.Consumption).OnPeakUsage.Value, x.TotalCost.Value,
                            x.BillItems.SingleOrDefault(i => i.TouType == TouType.Demand)?.OnPeakUsage)).ToArray());
                        // Only consumption tunings are read. FirstOrDefault gives 0 when no member
                        // of that kind exists.
                        var members = meter.Tunings.Where(x => x.TouType == TouType.Consumption).SelectMany(x => x.TuningEquationMembers).ToList();
                        data.SetData(meter.Name + ".heating", members.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).Select(x => x.BalancePoint).FirstOrDefault());
                        data.SetData(meter.Name + ".cooling", members.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).Select(x => x.BalancePoint).FirstOrDefault());
                    }
                }
                controller.CloseDatabase();
            }
        }

        private static string BillLine(int year, int month, double usage, decimal totalCost, double? demand)
        {
            // The date becomes the month's last day, usage and demand get three decimals and cost
            // gets two. A null demand formats as empty text, so lines of meters without demand
            // still match.
            return string.Format("{0:yyyy-MM-dd}|{1:F3}|{2:F2}|{3:F3}", new DateTime(year, month, DateTime.DaysInMonth(year, month)), usage, totalCost, demand);
        }

        /// <summary>
        /// unit holds [Multiplier, Offset], so the stored value is value × Multiplier + Offset.
        /// </summary>
        private static double ToDatabase(double value, double[] unit) => value * unit[0] + unit[1];

        /// <summary>
        /// A sine of amplitude 25 around the mean. It equals the mean at day 105 and peaks about 91
        /// days later.
        /// </summary>
        private static float High(float mean, int day) => mean + 25f * (float)Math.Sin(2 * Math.PI * (day - 105) / 365);

        private string WriteMetrixProject(MxProject project)
        {
            var mxPath = Path.Combine(folder, "Plant.json");
            // The fails log is expected to be named after this file's base name, Plant.
            File.WriteAllText(mxPath, JsonConvert.SerializeObject(project));
            return mxPath;
        }

        /// <summary>
        /// A Metrix project in English units (°F, ft²): two sites with their own weather for 2021
        /// and one area each, three meters with a bill at the end of each month of 2021.
        /// </summary>
        private static MxProject PlantProject()
        {
            var project = new MxProject
            {
                ProjectName = "Metrix Plant",
                Description = "Imported from Metrix",
                Units = MetrixUnits.English,
                PerformancePeriodStart = new DateTime(2021, 1, 1),
                PerformancePeriodEnd = new DateTime(2021, 12, 31)
            };

            var north = NewSite("North Plant", "N01", NorthHigh, "Main Building", 50000);
            var mainMeter = NewMeter(1, "Main Electric", MxUtility.Electricity, "kWh", 1, m => 10000 + 500 * m, 0.12m);
            // Only the main meter bills demand: one demand TOU, in kW with factor 1, and a 40 kW
            // item on each of its 12 bills.
            mainMeter.Bills.NumTOU_Demand = 1;
            mainMeter.Bills.UnitsDemand = "kW";
            mainMeter.Bills.DemandConversionFactor = 1;
            foreach (MxBill bill in mainMeter.Bills)
                bill.Items.Add(new MxBillItem { TOU_Period = TOU_Period.On_Pk, TOU_Type = TOU_Type.Demand, Usage = 40 });
            mainMeter.MeterTuning.TuningPeriodStart = 1;
            mainMeter.MeterTuning.TuningPeriodLength = 12;
            // One on-peak energy tuning result with balance points 55 and 65 °F. It is read back
            // as a heating and a cooling member in °C.
            mainMeter.MeterTuning.Results.Add(new MeterTuningResult
            {
                TOU_Period = TOU_Period.On_Pk,
                TOU_Type = TOU_Type.Energy,
                Occupancy = Occupancy.Primary,
                Const_coeff = 9000,
                HtgBalPt = 55,
                HDD_coeff = 4,
                ClgBalPt = 65,
                CDD_coeff = 12,
                R2 = 0.93
            });
            north.Areas.Items[0].Meters.Items.Add(mainMeter);
            north.Areas.Items[0].Meters.Items.Add(NewMeter(2, "Chiller Electric", MxUtility.Electricity, "kWh", 1, m => 3000 + 10 * m, 0.12m));

            var south = NewSite("South Office", "S01", SouthHigh, "Office", 12000);
            south.Areas.Items[0].Meters.Items.Add(NewMeter(3, "Office Gas", MxUtility.Natural_Gas, "therms", 29.3071, m => 300 + 10 * m, 1.2m));

            project.Sites.Items.Add(north);
            project.Sites.Items.Add(south);
            return project;
        }

        private static MxSite NewSite(string name, string locationId, float meanHigh, string areaName, double totalArea)
        {
            var weather = new MxWeather { Name = name + " Station", LocationId = locationId };
            // One day for each day of 2021, with the low always 18 below the high.
            for (var day = 0; day < 365; day++)
            {
                var high = High(meanHigh, day);
                weather.WeatherHistory.Days.Add(new MetrixCom.WeatherDay { Date = new DateTime(2021, 1, 1).AddDays(day), MaxTemp = high, MinTemp = high - 18 });
            }

            var area = new MxArea { AreaName = areaName };
            // A single area history item, which the read-back expects with Single.
            area.AreaHistory.Items.Add(new MetrixCom.AreaHistoryItem { Date = new DateTime(2021, 1, 1), TotalArea = totalArea, ConditionedPercent = 90 });
            var site = new MxSite { SiteName = name, Weather = weather };
            site.Areas.Items.Add(area);
            return site;
        }

        private static MxMeter NewMeter(int id, string name, MxUtility utility, string energyUnit, double energyFactor, Func<int, double> usage, decimal price)
        {
            // Every bill is dated on or before day 31, so under Ending none passes the cut-off and
            // each stays in its own month.
            var meter = new MxMeter
            {
                MeterId = id,
                MeterName = name,
                Utility = utility,
                BillCutOffType = MetrixCom.BillCutOffType.Ending,
                BillCutOffDay = 31,
                CostCalculationMethod = enumCalculationMethod.AverageCost
            };
            meter.Bills.FirstDate = new DateTime(2021, 1, 1);
            meter.Bills.NumTOU_Energy = 1;
            meter.Bills.CostEnergy = true;
            meter.Bills.UnitsEnergy = energyUnit;
            meter.Bills.EnergyConversionFactor = energyFactor;
            for (var month = 1; month <= 12; month++)
            {
                var monthUsage = usage(month);
                // Each bill is dated on the month's last day, and its total cost, usage × price,
                // equals the cost of its energy item.
                var bill = new MxBill { Date = new DateTime(2021, month, DateTime.DaysInMonth(2021, month)), TotalCost = (decimal)monthUsage * price };
                bill.Items.Add(new MxBillItem { TOU_Period = TOU_Period.On_Pk, TOU_Type = TOU_Type.Energy, Usage = monthUsage, Cost = (decimal)monthUsage * price, HtgDD = 300 - 20 * month, ClgDD = 10 * month });
                meter.Bills.Items.Add(bill);
            }
            return meter;
        }
    }
}
