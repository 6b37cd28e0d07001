/*
 * Runs a CSV bill import followed by an MT1 export, and a weather import, each against a new
 * project file through the services that project's database exposes. Each scenario runs inside a
 * ProgramDomain via domain.Run, so the work sits in static methods that read their inputs from
 * AppDomain.CurrentDomain data. They write results back there as named strings or string arrays,
 * which the test methods read with GetData after Run returns. Model objects never leave the
 * domain; only these formatted values are compared.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using CyriRel.Tests.Core;
using Sytebex.Data.Database;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Export.Mt1;
using Sytebex.ImportExport.Bills.Import;
using Sytebex.ImportExport.Bills.Import.Csv;
using Sytebex.ImportExport.Bills.Import.Weather;
using Xunit;

namespace CyriRel.Tests.ImportExport
{
    /// <summary>
    /// The imports and exports that read and write a project file, run through the services the
    /// project database hands out, in a ProgramDomain as the program runs them.
    /// </summary>
    [Collection("BillExport.Units")]
    public class ProjectImportExportTests : IClassFixture<ProgramDomain>
    {
        private readonly ProgramDomain domain;

        public ProjectImportExportTests(ProgramDomain domain)
        {
            this.domain = domain;
            // xUnit makes a new instance for each test, so each test gets its own GUID-named
            // folder. The folder is stored as domain data before Run, because Folder() reads it
            // inside the domain.
            domain.SetData("folder", Path.Combine(domain.Folder, Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void ACsvImportSavesANewMeterWithItsBillsAndTheMt1ExportWritesThemBack()
        {
            domain.Run(ImportCsvThenExportMt1);

            // Only the first line of each step's Info is compared, with trailing whitespace
            // trimmed. Match warns because the new project has no meters yet, and Import then
            // saves the one kept as new.
            Assert.Equal(new[] { "Success:", "Warning: Application was unable to match one or more meters.", "Success: Imported 1 meters(s) / 2 bill(s)" },
                domain.GetData<string[]>("steps").Select(x => x.Split('\n')[0].TrimEnd()));
            Assert.Equal("M-1|A-9|Electricity|2", domain.GetData<string>("meter"));
            Assert.Equal("Success: 1 meter(s) are exported to " + Path.Combine(domain.GetData<string>("folder"), "bills.mt1"), domain.GetData<string>("export"));
            var lines = domain.GetData<string[]>("mt1");
            Assert.Equal(2, lines.Length);
            var january = lines[0].Split(',');
            // Each MT1 line is expected to have 46 fields. Fields 0–3 hold the record type, meter,
            // account and utility code; 6–9 the year, month, day and day count; 14 the total cost;
            // and 15 the usage, 1250.5 from the CSV.
            Assert.Equal(46, january.Length);
            Assert.Equal(new[] { "MT1", "M-1", "A-9", "E" }, january.Take(4));
            Assert.Equal(new[] { "2023", "1", "31", "31" }, january.Skip(6).Take(4));
            // The numbers are parsed with CurrentCulture, so the export is expected to write them
            // in the current culture.
            Assert.Equal(1500m, decimal.Parse(january[14], CultureInfo.CurrentCulture));
            Assert.Equal(1250.5, double.Parse(january[15], CultureInfo.CurrentCulture), 6);
            Assert.Equal(new[] { "2023", "2", "28", "28" }, lines[1].Split(',').Skip(6).Take(4));
        }

        [Fact]
        public void AWeatherImportSavesTheLocationsNotSkipped()
        {
            domain.Run(ImportWeather);

            Assert.Equal("Success: 1 weather location(s) imported." + Environment.NewLine, domain.GetData<string>("weatherStep"));
            // 60 and 62 °F, stored in degrees Celsius.
            Assert.Equal("SFO:15.56/16.67", domain.GetData<string>("weathers"));
        }

        private static string Folder()
        {
            // Runs inside the domain. CreateDirectory does nothing when the folder already exists.
            var folder = (string)AppDomain.CurrentDomain.GetData("folder");
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void ImportCsvThenExportMt1()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = Folder();
            var csv = Path.Combine(folder, "bills.csv");
            // A header line and two bills of the same meter. Their columns are read through
            // CsvImportTests.BillTemplate.
            File.WriteAllLines(csv, new[]
            {
                "Meter,Account,Utility,Start,End,Usage,Cost,Unit",
                "M-1,A-9,E,2023-01-01,2023-01-31,1250.5,1500,kWh",
                "M-1,A-9,E,2023-02-01,2023-02-28,1100,1320,kWh"
            });

            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase(Path.Combine(folder, "Project.CyriRel"));
                var database = controller.Database;
                var importServices = database.ImportExportServices.CsvImporServices;
                var import = new CsvImport { Path = csv, Template = CsvImportTests.BillTemplate() };
                // Select is lazy, and ToArray runs the three steps in order. That is what places
                // the switch of the unmatched meter to New after Match and before the Import step
                // runs.
                var steps = new[] { CsvImportSteps.Parse, CsvImportSteps.Match, CsvImportSteps.Import }.Select(x =>
                {
                    // The user keeps the unmatched meter as a new one before the import step.
                    if (x == CsvImportSteps.Import)
                        import.ImportMeters.Single().Action = ImportAction.New;
                    var step = import.NewStep(x);
                    importServices.ProcessStep(import, step);
                    return step.Status + ": " + step.Info;
                }).ToArray();
                // The database is saved before it is read back, so the counts below are checked
                // after the save.
                controller.SaveDatabase();

                var meter = database.DatabaseServices.GetAllMeters().Single();
                var bills = database.DatabaseServices.GetBills(meter);
                domain.SetData("steps", steps);
                domain.SetData("meter", $"{meter.MeterNumber}|{meter.AccountNumber}|{meter.Utility.Name}|{bills.Count}");

                var export = new Mt1Export { Path = Path.Combine(folder, "bills.mt1") };
                export.Meters.Add(meter);
                var exportStep = export.NewStep(Mt1ExportSteps.Export);
                database.ImportExportServices.Mt1ExportServices.ProcessStep(export, exportStep);
                domain.SetData("export", $"{exportStep.Status}: {exportStep.Info}");
                // If the export wrote no file, an empty array is returned, so the length assertion
                // fails instead of the domain throwing.
                domain.SetData("mt1", File.Exists(export.Path) ? File.ReadAllLines(export.Path) : new string[0]);
            }
        }

        private static void ImportWeather()
        {
            var domain = AppDomain.CurrentDomain;
            var folder = Folder();
            var hlt = Path.Combine(folder, "weather.hlt");
            // The SFO line carries two days, 60/45 and 62/47. The NYC line carries one.
            File.WriteAllLines(hlt, new[] { "23234,SFO,San Francisco,2023,1,60,45,62,47", "94728,NYC,New York,2023,1,30,20" });

            using (var controller = new InPlaceDatabaseController())
            {
                controller.CreateDatabase(Path.Combine(folder, "Project.CyriRel"));
                var services = controller.Database.ImportExportServices.WeatherImportService;
                // The temperatures are read as °F and stored in °C: (60 − 32) / 1.8 = 15.56 and
                // (62 − 32) / 1.8 = 16.67.
                var import = new WeatherImport { Path = hlt, UnitId = CommonUnitId.F };
                // Parse has to run first so that each location has an action to set. NYC is
                // skipped, leaving SFO as the only weather saved.
                services.ProcessStep(import, import.NewStep(WeatherImportSteps.Parse));
                import.Actions["SFO"] = ImportAction.New;
                import.Actions["NYC"] = ImportAction.Skip;
                var step = import.NewStep(WeatherImportSteps.Import);
                services.ProcessStep(import, step);
                controller.SaveDatabase();

                var databaseServices = controller.Database.DatabaseServices;
                domain.SetData("weatherStep", $"{step.Status}: {step.Info}");
                // Days are ordered by date and rounded to two decimals, so the string compares
                // exactly.
                domain.SetData("weathers", string.Join(",", databaseServices.GetAllWeathersOnly()
                    .Select(x => $"{x.LocationId}:{string.Join("/", databaseServices.GetWeatherDays(x.Id).OrderBy(d => d.Date).Select(d => Math.Round(d.HighTemperature, 2)))}")));
            }
        }
    }
}
