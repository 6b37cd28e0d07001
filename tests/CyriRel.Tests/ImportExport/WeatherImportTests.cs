/*
 * Tests the weather Parse step on its own. WeatherImportServices, given lookup services with an
 * optional list of project weathers, reads station month files or a typical-year file into
 * ImportWeathers: one per location, with its days keyed by date. Parse makes and runs the step and
 * returns it, so a test can check Status and Info while reading the parsed weathers from the
 * import.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Model;
using Sytebex.ImportExport.Bills.Import.Weather;
using Xunit;
using static CyriRel.Tests.ImportExport.ImportExportFixtures;

namespace CyriRel.Tests.ImportExport
{
    public class WeatherImportTests
    {
        private static WeatherImportStep Parse(WeatherImport import, IList<Weather> existing = null)
        {
            var step = import.NewStep(WeatherImportSteps.Parse);
            // When existing is null, LookUpServices gets no project weathers, so no parsed
            // location is flagged as existing.
            new WeatherImportServices(LookUpServices(weathers: existing)).ProcessStep(import, step);
            return step;
        }

        [Fact]
        public void ParseReadsStationMonthsIntoOneWeatherPerLocationAndFlagsThoseTheProjectHas()
        {
            // The quoted description keeps its comma as one field. Each pair after the year and
            // month is one day's high and low: 60/45, 62/47 and 58/44 become January 1 to 3.
            var january = WriteFile("jan.hlt", "23234,SFO,\"San Francisco, CA\",2023,1,60,45,62,47,58,44");
            var february = WriteFile("feb.hlt",
                "23234,SFO,\"San Francisco, CA\",2023,2,61,46",
                "94728,NYC,New York,2023,2,30,20");
            var existing = new List<Weather> { new Weather { LocationId = "NYC" } };
            // Paths joined with ';' are read as separate files. SFO's rows from both files merge
            // into one weather, which ends up with four days.
            var import = new WeatherImport { Path = january + ";" + february };

            var step = Parse(import, existing);

            Assert.Equal(StepStatus.Success, step.Status);
            Assert.True(import.WeatherDataExists);
            Assert.Equal(new[] { "SFO", "NYC" }, import.ImportWeathers.Select(x => x.LocationId));
            var sfo = import.ImportWeathers[0];
            Assert.Equal("23234", sfo.Wban);
            Assert.Equal("San Francisco, CA", sfo.Description);
            Assert.Equal(new[] { new DateTime(2023, 1, 1), new DateTime(2023, 1, 2), new DateTime(2023, 1, 3), new DateTime(2023, 2, 1) },
                sfo.WeatherDays.Keys.OrderBy(x => x));
            Assert.Equal(62, sfo.WeatherDays[new DateTime(2023, 1, 2)].HighTemperature);
            Assert.Equal(47, sfo.WeatherDays[new DateTime(2023, 1, 2)].LowTemperature);
            // NYC is in the existing list and SFO is not. One match is enough for
            // MatchingWeatherDataExists.
            Assert.False(import.ImportWeathersExist["SFO"]);
            Assert.True(import.ImportWeathersExist["NYC"]);
            Assert.True(import.MatchingWeatherDataExists);
        }

        [Fact]
        public void ParseKeepsEachFieldInItsPlaceWhenAStationHasNoWban()
        {
            // The empty first field gives an empty Wban, and the location and description stay in
            // their usual positions.
            var import = new WeatherImport { Path = WriteFile("nowban.hlt", ",SFO,San Francisco,2023,1,60,45") };

            var step = Parse(import);

            Assert.Equal(StepStatus.Success, step.Status);
            var sfo = import.ImportWeathers.Single();
            Assert.Equal(new[] { "", "SFO", "San Francisco" }, new[] { sfo.Wban, sfo.LocationId, sfo.Description });
            Assert.Equal(60, sfo.WeatherDays[new DateTime(2023, 1, 1)].HighTemperature);
        }

        [Fact]
        public void RowsWithABadYearAreCountedPerFileAndAFileWithNoDaysFails()
        {
            // The year "20x3" cannot be read, so that row is dropped and counted against its file,
            // and the other row still gives one day.
            var path = WriteFile("mixed.hlt",
                "23234,SFO,San Francisco,2023,1,60,45",
                "23234,SFO,San Francisco,20x3,2,61,46");
            var import = new WeatherImport { Path = path };

            var step = Parse(import);

            Assert.Equal(StepStatus.Warning, step.Status);
            // Info ends with a newline after the per-file line.
            Assert.Equal("File mixed.hlt: 1 row(s) could not be read." + Environment.NewLine, step.Info);
            Assert.Single(import.ImportWeathers.Single().WeatherDays);

            // A file whose only row is unreadable yields no days at all, which fails the step
            // rather than warning.
            var empty = new WeatherImport { Path = WriteFile("bad.hlt", "23234,SFO,San Francisco,20x3,2,61,46") };
            step = Parse(empty);

            Assert.Equal(StepStatus.Failure, step.Status);
            Assert.Contains("File bad.hlt: 1 row(s) could not be read.", step.Info);
        }

        [Fact]
        public void ATypicalYearFileKeepsEachDaysLowestAndHighestReading()
        {
            // The first line gives the station id, the quoted name and the state, and the second
            // holds the column headers. 1988-01-01 appears twice, so it keeps high max(14, 16) =
            // 16 and low min(7, 9) = 7. 13/40 is not a date and is dropped, which gives the
            // Warning and two days.
            var path = WriteFile("short.tmy",
                "724940,\"SAN FRANCISCO INTL\",CA",
                "Date (MM/DD/YYYY),Hi Dry-Bulb (C),Lo Dry-Bulb (C)",
                "01/01/1988,14,7",
                "01/01/1988,16,9",
                "01/02/1988,12,5",
                "13/40/1988,1,1");
            var import = new WeatherImport { Path = path, IsTMY = true };

            var step = Parse(import);

            Assert.Equal(StepStatus.Warning, step.Status);
            var weather = import.ImportWeathers.Single();
            Assert.Equal("724940", weather.LocationId);
            // The station name and state are joined with ", ".
            Assert.Equal("SAN FRANCISCO INTL, CA", weather.Name);
            Assert.True(weather.IsTMY);
            var first = weather.WeatherDays[new DateTime(1988, 1, 1)];
            Assert.Equal(16, first.HighTemperature);
            Assert.Equal(7, first.LowTemperature);
            Assert.Equal(2, weather.WeatherDays.Count);
        }
    }
}
