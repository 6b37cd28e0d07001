/*
 * Runs the parse and import steps of a weather import. Parse reads each file named in the import
 * path as non-empty lines and hands them to the HLT parser or the TMY parser. The HLT parser reads
 * one month of daily highs and lows per line; the TMY parser folds one station's readings into a
 * daily low and high. Weathers sharing a location id are merged, and the code records whether the
 * project already holds weather for each location. Import converts the kept temperatures to
 * database units and saves them as high-priority jobs, using per-location actions that must cover
 * every parsed location id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.Data;
using Sytebex.Data.ImportExport;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Services;
using Sytebex.ImportExport.Export;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Resources;
using Environment = System.Environment;

namespace Sytebex.ImportExport.Bills.Import.Weather
{
    public class WeatherImportServices : IProcessServices
    {
        private readonly IDatabaseServices _services;

        public WeatherImportServices(IDatabaseServices services)
        {
            _services = services;
        }

        public void ProcessStep(IProcess process, IStep step)
        {
            ProcessStep((WeatherImport) process, (WeatherImportStep) step);
        }

        /// <summary>
        /// Utilities, units and existing weathers are loaded on every call, whichever step runs, so
        /// WeatherDataExists is refreshed each time.
        /// </summary>
        public void ProcessStep(WeatherImport import, WeatherImportStep step)
        {
            try
            {
                var dbRootData = new DbRootData
                                     {
                                         Utilities = _services.GetAllUtilities().ToDictionary(x => x.Id),
                                         AllUnits = _services.GetAllUnits().ToDictionary(x => x.Id)
                                     };
                var existingProjectWeathers = _services.GetAllWeathersOnly();
                import.WeatherDataExists = existingProjectWeathers.Count > 0;

                switch (step.Step)
                {
                    case WeatherImportSteps.Parse:
                        Parse(import, step, dbRootData, existingProjectWeathers);
                        if (step.Status == StepStatus.Failure) return;
                        break;
                    case WeatherImportSteps.Import:
                        Import(import, step);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception exc)
            {
                // Any exception becomes a Failure, with its message appended to the existing Info.
                step.Status = StepStatus.Failure;
                step.Info = step.Info + Environment.NewLine + exc.Message;
            }
        }

        private void Parse(WeatherImport import, WeatherImportStep step, DbRootData dbRootData, IList<Data.Model.Weather> existingProjectWeathers)
        {
            // Several files may be given, separated by semicolons.
            var fileNames = import.Path.Split(';');

            var readErrorRows = 0;
            var info = "";
            // Maps each file's bare name to its count of rejected rows for the warning text.
            var errorDateTimeFormats = new Dictionary<string, int>();
            foreach (var fileName in fileNames)
            {
                var rowCountInFile = 0;
                string[] lines;
                using (var reader = new StreamReader(fileName))
                {
                    // Carriage returns are removed so CRLF and LF files split into the same lines;
                    // blank lines are dropped.
                    lines = reader.ReadToEnd().Replace("\r", "").Split(new[] {"\n"}, StringSplitOptions.RemoveEmptyEntries);
                }
                readErrorRows += lines.Length;

                // rowCountInFile receives the parser's count of rejected rows, not the number of
                // lines.
                var weathers = import.IsTMY ? ParseFileTMY(lines, out rowCountInFile) : ParseFileHLT(lines, out rowCountInFile);

                if (rowCountInFile > 0)
                {
                    // Only the part after the last slash or backslash is kept as the key, so two
                    // same-named files in different folders share one entry, and the later count
                    // replaces the earlier.
                    var fileNameSplit = fileName.Split(new[] { '\\', '/' });
                    errorDateTimeFormats[fileNameSplit.Last()] = rowCountInFile;
                }

                foreach (var weather in weathers)
                {
                    // Find matching weather from different file name.
                    var matchingWeather = import.ImportWeathers.FirstOrDefault(w => w.LocationId == weather.LocationId);
                    // Weathers from different files with the same LocationId are merged into the
                    // first one found; on a date present in both, the later file's day wins.
                    if (matchingWeather != null)
                    {
                        // Merge weather days from these weather stations together.
                        foreach (var weatherDayPair in weather.WeatherDays)
                        {
                            matchingWeather.WeatherDays[weatherDayPair.Key] = weatherDayPair.Value;
                        }
                    }
                    else
                    {
                        import.ImportWeathers.Add(weather);
                    }

                    // A location counts as existing only if the project had weather data and some
                    // stored weather has the same LocationId.
                    var exists = import.WeatherDataExists
                        && existingProjectWeathers.Where(x => x.LocationId == weather.LocationId).Count() > 0;

                    // Duplicate filenames with overlapping weather ids.
                    if (import.ImportWeathersExist.ContainsKey(weather.LocationId))
                        import.ImportWeathersExist[weather.LocationId] = exists;
                    else
                        import.ImportWeathersExist.Add(weather.LocationId, exists);
                }
            }

            foreach (var dateTimeFormat in errorDateTimeFormats)
            {
                info = info + string.Format(Strings.WeatherImportError, dateTimeFormat.Key, dateTimeFormat.Value) + Environment.NewLine;
            }

            // Failure when nothing was parsed or no weather got a single day; the info still lists
            // the files that had rejected rows.
            if (!import.ImportWeathers.Any() || import.ImportWeathers.Select(x => x.WeatherDays.Count).Sum() == 0)
            {
                step.Status = StepStatus.Failure;
                step.Info = info;
                return;
            }

            // Any file with rejected rows gives a Warning, even when other data parsed.
            if (errorDateTimeFormats.Any())
            {
                step.Status = StepStatus.Warning;
                step.Info = info;
                return;
            }

            step.Status = StepStatus.Success;
            step.Info = "";
        }

        /// <summary>
        /// Reads one weather per line: wban, code and description, then comma-separated year, month
        /// and up to 31 high/low pairs. Each TakeFirstPart call starts one character past the
        /// position the previous call reported.
        /// </summary>
        private List<Data.Model.Weather> ParseFileHLT(string[] content, out int readErrorRows)
        {
            var ret = new List<Data.Model.Weather>();
            readErrorRows = 0;
            foreach (var line in content)
            {
                var point = 0;
                var wban = line.TakeFirstPart(0, out point);
                var code = line.TakeFirstPart(point + 1, out point);
                var description = line.TakeFirstPart(point + 1, out point);

                // Empty entries are dropped, so numbers[0] is the year, numbers[1] the month, and
                // day i's high and low sit at i*2 and i*2+1; for example, day 1 uses indexes 2 and
                // 3, and day 31 uses 62 and 63. A blank value shifts every later value left.
                var numbers = line.Substring(point + 1).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                var year = 0;
                var month = 0;
                // A line whose year or month is not a whole number is counted as a read error and
                // skipped; a line with fewer than two values throws, which fails the step.
                if (!int.TryParse(numbers[0], out year) || !int.TryParse(numbers[1], out month))
                {
                    readErrorRows++;
                    continue;
                }

                var weather = new Data.Model.Weather
                                  {
                                      IsTMY = false,
                                      LocationId = code,
                                      Description = description,
                                      Wban = wban,
                                      Name = string.Format("{0}_{1}", code, description)
                                  };

                for (var i = 1; i <= 31; i++)
                {
                    // Reading stops at the first day whose pair is not fully present; for example,
                    // with 10 values only days 1 to 4 are read.
                    if (numbers.Length <= (i * 2) + 1) break;

                    var high = 0.0;
                    var low = 0.0;
                    // Days with an unparsable high or low are skipped without being counted as
                    // errors.
                    if (double.TryParse(numbers[i * 2], out high) && double.TryParse(numbers[(i * 2) + 1], out low))
                    {
                        // The DateTime constructor throws for days past the month's end, such as
                        // day 31 of April, and those days are dropped.
                        try
                        {
                            var day = new Data.Model.WeatherDay {Date = new DateTime(year, month, i), HighTemperature = high, LowTemperature = low};
                            weather.WeatherDays[day.Date] = day;
                        }
                        catch
                        {
                        }
                    }
                }

                // The weather is added even if no day was valid.
                ret.Add(weather);
            }
            return ret;
        }

        /// <summary>
        /// Layouts that ParseFileTMY tells apart by the file's first two lines.
        /// </summary>
        private enum TMYFormat
        {
            TMY = 0,
            TMY2 = 1,
            TMY3 = 2,
            ShortTMY = 3
        }

        /// <summary>
        /// Reads a whole file as one station: a station line with id and name, a column-title line,
        /// then data rows. Each row's temperature is folded into a per-date minimum and maximum, so
        /// several rows for one date collapse into one day.
        /// </summary>
        private List<Data.Model.Weather> ParseFileTMY(string[] content, out int readErrorRows)
        {
            readErrorRows = 0;
            var format = TMYFormat.TMY3;
            var rowCount = 0;
            var yearly = 0;
            var yearCol = -1;
            // offset is the 1-based number of the station line, and dataOffset is the column where
            // its id starts. dataCount is the column of the high temperature and also fixes the
            // minimum row width of dataCount+2.
            var offset = 1;
            var dataOffset = 0;
            var dataCount = 31;
            var temperatures = new SortedDictionary<DateTime, double>();
            var temperatureMax = new SortedDictionary<DateTime, double>();
            var wban = "";
            var name = "";

            if (content.Length >= 2)
            {
                var firstHeaders = content[0].Split(new []{','});
                var secondHeaders = content[1].Split(new[] { ',' });

                if (firstHeaders[0].ToUpper() == "SOURCE" && secondHeaders[0].ToUpper() == "TMY2")
                {
                    format = TMYFormat.TMY2;
                    offset = 2; //Year, Month, Day, Hour, Min, ITMID, ITMEX, Temp ...
                    dataOffset = 1;
                    dataCount = 7;
                } else if (secondHeaders[0].ToUpper() == "DATE (MM/DD/YYYY)" && secondHeaders[1].ToUpper() == "HI DRY-BULB (C)")
                {
                    // ShortTMY has a date column followed by high and low columns, so the high is
                    // column 1 and the low column 2.
                    format = TMYFormat.ShortTMY;
                    dataCount = 1;
                }
            }

            foreach (var line in content)
            {
                var cols = line.Split(new[] { ',' });
                rowCount++;
                // Lines before the station line are skipped, which for TMY2 is the SOURCE line.
                if (rowCount < offset) continue;
                if (rowCount == offset)
                {
                    // The station line needs at least three columns from dataOffset: the id
                    // becomes wban, and the next two, joined by a comma with quotes removed,
                    // become the name.
                    if (cols.Length >= dataOffset + 3)
                    {
                        wban = cols[dataOffset];
                        name = cols[dataOffset + 1] + ", " + cols[dataOffset + 2];
                        name = name.Replace("\"", "");
                    }
                    else
                    {
                        // A short station line is counted as an error, and wban and name stay
                        // empty.
                        readErrorRows++;
                        continue;
                    }
                }
                else if (rowCount == offset + 1)
                {
                    // When the titles start Year, Month, Day, dates are built from those three
                    // columns instead of parsing column 0 as M/d/yyyy.
                    if (cols[0].ToUpper() == "YEAR" && cols[1].ToUpper() == "MONTH" && cols[2].ToUpper() == "DAY")
                    {
                        yearly = -1;
                        yearCol = 0;
                    }
                }
                else
                {
                    // Rows narrower than dataCount+2 columns are rejected; for example, TMY3 needs
                    // 33 columns, TMY2 9 and ShortTMY 3.
                    if (cols.Length < dataCount + 2)
                    {
                        readErrorRows++;
                        continue;
                    }
                    DateTime date;
                    // yearly holds the column of an M/d/yyyy date, 0 by default, or -1 once
                    // separate year, month and day columns were found.
                    if (yearly >= 0)
                    {
                        if (!DateTime.TryParseExact(cols[yearly], "M/d/yyyy", null, System.Globalization.DateTimeStyles.None, out date))
                        {
                            readErrorRows++;
                            continue;
                        }
                    }
                    else
                    {
                        int year;
                        if (!int.TryParse(cols[yearCol], out year)) { readErrorRows++; continue; }
                        int month;
                        if (!int.TryParse(cols[yearCol+1], out month)) { readErrorRows++; continue; }
                        int day;
                        if (!int.TryParse(cols[yearCol+2], out day)) { readErrorRows++; continue; }
                        // An out-of-range date throws here and ends the parse through the step's
                        // catch, rather than being counted.
                        date = new DateTime(year, month, day);
                    }
                    double high;
                    if (!double.TryParse(cols[dataCount], out high)) { readErrorRows++; continue; }
                    double low;
                    // Only ShortTMY has a separate low column; other formats use the one reading
                    // as both, so the daily low and high are the smallest and largest readings of
                    // that date. For example, hourly values of 10, 14 and 8 give low 8 and high
                    // 14.
                    if (format == TMYFormat.ShortTMY) {
                        if (!double.TryParse(cols[dataCount + 1], out low)) { readErrorRows++; continue; }
                    } else {
                        low = high;
                    }

                    // For a repeated date, temperatures keeps the lowest value seen and
                    // temperatureMax the highest.
                    if (!temperatures.ContainsKey(date))
                        temperatures.Add(date, low);
                    else if (temperatures[date] > low)
                        temperatures[date] = low;
                    if (!temperatureMax.ContainsKey(date))
                        temperatureMax.Add(date, high);
                    else if (temperatureMax[date] < high)
                        temperatureMax[date] = high;
                }
            }

            var weathers = new List<Data.Model.Weather>();
            // One weather is returned per file, with the station id as LocationId and Wban left
            // empty; it is returned even if no row parsed.
            var weather = new Data.Model.Weather
                              {
                                  IsTMY = true,
                                  LocationId = wban,
                                  Description = name,
                                  Wban = "",
                                  Name = name
                              };
            foreach (var temp in temperatures)
            {
                // Both dictionaries receive every date together, so looking up the key in
                // temperatureMax always finds an entry.
                var day = new Data.Model.WeatherDay {Date = temp.Key, LowTemperature = temp.Value, HighTemperature = temperatureMax[temp.Key]};
                weather.WeatherDays[day.Date] = day;
            }
            weathers.Add(weather);

            return weathers;
        }

        private void Import(WeatherImport import, WeatherImportStep step)
        {
            // Single throws unless exactly one unit has the chosen id.
            var unit = _services.GetAllUnits().Single(x => x.Id == (int) import.UnitId);
            var weathers = new List<IJob>();
            foreach (var weather in import.ImportWeathers)
            {
                // Actions must contain every parsed location id, or the indexer throws and the
                // step fails; locations marked Skip are left out.
                if (import.Actions[weather.LocationId] != ImportAction.Skip)
                {
                    foreach (var day in weather.WeatherDays.Values)
                    {
                        day.Weather = weather;
                        // Temperatures are converted in place from the chosen unit to database
                        // units before saving.
                        day.LowTemperature = UnitConversionHelpers.ConvertToDatabase(day.LowTemperature, unit);
                        day.HighTemperature = UnitConversionHelpers.ConvertToDatabase(day.HighTemperature, unit);
                    }
                    // The second argument tells the job whether the weather is new, which is true
                    // only for the New action.
                    weathers.Add(new WeatherSaveJob(weather, import.Actions[weather.LocationId] == ImportAction.New, PriorityType.High));
                }
            }
            _services.ProcessJobs(weathers);
            step.Status = StepStatus.Success;
            // The count reports weathers saved, not days.
            step.Info = string.Format(Strings.WeatherImported, weathers.Count) + Environment.NewLine;
        }
    }
}
