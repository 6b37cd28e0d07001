/*
 * Loads meter, bill, tuning, weather, variable and event data for reports, and turns report
 * options into filters, labels, scenario lists and bill values. Data arrives by three routes:
 * IRepository Find lookups for single entities and their child collections, Dapper queries whose
 * SQL comes from query objects' BuildSql, and NHibernate QueryOver sessions opened on a database
 * connection for tunings, modifications, bills, units and events. A request's
 * DateRangeParameterOption picks the date or period-month filter for the bill queries, and for
 * LastMonths QueryMaxPeriodMonth first finds the latest billed period month. The class keeps no
 * shared state beyond its constants. Any connection or session a method opens is disposed before
 * that method returns.
 */
using Newtonsoft.Json;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Globals;
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.FlatConfigQuery;
using Sytebex.Data.Reporting.Services;
using Sytebex.Data.Repository;
using Sytebex.Data.Resources;
using NHibernate;
using NHibernate.Transform;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Sytebex.Data.Reporting.Reports
{
    public static class ReportServicesUtils
    {
        /// <summary>
        /// Flat result of GetTuningData. A new block starts with every flag false, every number 0
        /// and empty lists, and those defaults remain when no tuning matches, so callers should
        /// read the Has flags before trusting the coefficients.
        /// </summary>
        public class TuningDataBlock
        {
            /// <summary>
            /// Each flag is set only when at least one equation member of that kind exists for the
            /// chosen tuning. A false flag leaves the matching coefficient and balance point at 0.
            /// </summary>
            public bool HasBaseload;
            public bool HasHeating;
            public bool HasCooling;
            public bool HasVariables;

            /// <summary>
            /// Copied from the first heating and the first cooling equation member. They stay 0
            /// when the matching Has flag is false.
            /// </summary>
            public double HeatingBalancePoint;
            public double HeatingCoefficient;
            public double CoolingBalancePoint;
            public double CoolingCoefficient;
            public double BaseloadCoefficient;
            /// <summary>
            /// Taken from the same baseload member as BaseloadCoefficient, so it is only meaningful
            /// when HasBaseload is true.
            /// </summary>
            public double BiasAdjustValue;

            /// <summary>
            /// Fit statistics are copied from the tuning row unchanged. No recomputation happens
            /// here.
            /// </summary>
            public double R2;
            public double Bias;
            public double Cvrmse;
            public double SSE;

	        /// <summary>
	        /// These come from the meter rather than from the tuning. GetTuningData picks either
	        /// the first or the second pair of meter fields depending on the tuning's TuningType.
	        /// </summary>
	        public int StartBillNumber;
            public int TuneBillsCount;

            /// <summary>
            /// The lists are created with the object, so callers can iterate them safely even when
            /// no tuning or no variable member was found.
            /// </summary>
            public List<double> VariableCoefficients = new List<double>();
            public List<Variable> Variables = new List<Variable>();

            /// <summary>
            /// This default empty list is kept both when no tuning matches and when the matched
            /// tuning stores no excluded-bills JSON.
            /// </summary>
            public List<long> ExcludedBills = new List<long>();

            /// <summary>
            /// Null when nothing matched. Otherwise it is the tuning entity whose values were
            /// copied into this block.
            /// </summary>
            public Tuning tuning;
        }

        /// <summary>
        /// These are get-only auto-properties with initializers, so callers can read the ids but
        /// cannot reassign them.
        /// </summary>
        public static long KBTU_ID { get; } = 17;
        public static long KBTUH_ID { get; } = 19;
        public const int MonthsPerYear = 12;

        /// <summary>
        /// FirstOrDefault yields null when no modification has the id, and callers must handle that
        /// case.
        /// </summary>
        public static Modification GetModificationById(IRepository repository, long modificationId)
        {
            return repository.Find<Modification>(x => x.Id == modificationId).FirstOrDefault();
        }

        /// <summary>
        /// If a meter has two modifications with the same name, the one returned depends on the
        /// order the repository yields them in.
        /// </summary>
        public static Modification GetModificationByMeterIdAndModificationName(IRepository repository, long meterId, string modificationName)
        {
            return repository.Find<Modification>(x => x.Meter.Id == meterId &&
                x.Name == modificationName).FirstOrDefault();
        }

        /// <summary>
        /// Builds the measure tree with separate Find calls: one for the meter's measures, one per
        /// measure for its items, and one per item for its data. Two measures with three items each
        /// therefore cost 1 + 2 + 6 = 9 lookups. The assigned lists replace whatever collections
        /// the entities held before.
        /// </summary>
        public static IList<Measure> GetMeasures(IRepository repository, long meterId)
        {
            var data = repository.Find<Measure>(x => x.Meter.Id == meterId).ToList();

            foreach (var measure in data)
            {
                measure.MeasureItems = repository.Find<MeasureItem>(x => x.Measure.Id == measure.Id).ToList();

                foreach (var mi in measure.MeasureItems)
                {
                    mi.MeasureItemsData = repository.Find<MeasureItemData>(x => x.MeasureItem.Id == mi.Id).ToList();
                }
            }

            return data;
        }

        public static IList<ColorSettings> GetColorSettings(IRepository repository, ColorItemType colorItemType)
        {
            // Both sides are cast to int, so the filter compares the numeric enum values.
            return repository.Find<ColorSettings>(x => (int)x.ColorItemType == (int)colorItemType).ToList();
        }

        /// <summary>
        /// Runs a FlatConfigQuery through Dapper. The query is filtered by the requested level and
        /// ids and, optionally, by utility base type, utility type and an explicit utility list. A
        /// null type argument is passed through as null in the filter.
        /// </summary>
        public static IList<FlatConfigRow> QueryFlatConfig(
            Level requestLevel,
            IList<long> requestIds,
            IDatabase database,
            UtilityBaseType? consumptionType = null,
            UtilityType? utiltyType = null,
            IList<Utility> utilities = null)
        {
            // LevelFilter and UtilityFilter use nested object initializers without new, so their
            // properties are set on the instances the query already holds. Level is set both on
            // the query and on its filter.
            var query = new FlatConfigQuery
            {
                Level = requestLevel,
                LevelFilter =
                {
                    Level = requestLevel,
                    Ids = requestIds,
                },
                UtilityFilter =
                {
                    UtilityBaseType = consumptionType,
                    UtilityType = utiltyType
                }
            };

            // With a null list, the Utilities collection keeps whatever the query created it with.
            // Otherwise each utility is appended to that existing collection in order.
            if (utilities != null)
            {
                foreach (var utility in utilities)
                {
                    query.UtilityFilter.Utilities.Add(utility);
                }
            }

            using (var connection = database.OpenConnection())
            {
                // ToList runs inside the using block, so every row is read before the connection
                // is disposed.
                return connection.Query<FlatConfigRow>(query.BuildSql()).ToList();
            }
        }


        /// <summary>
        /// Returns true only when each weather station linked to the selected items has at least
        /// one weatherday row per calendar day of the resolved date range. The range comes from the
        /// request's date option, and for AllBills and LastMonths it is taken from the selected
        /// items' bills.
        /// </summary>
        public static bool AllWeatherDataExist(DataRequestDateRangeProjItems request, IDatabase database, ProjectSettings projectSettings)
        {
            var isValid = true;
            // The inner joins keep only sites that have an area with a meter. DISTINCT collapses
            // sites that share a station, so each station is checked once.
            var sqlWeather = "select distinct Weather_Id from Site as s inner join Area as a on a.Site_Id = s.Id inner join Meter as m on m.Area_Id = a.Id";
            var sqlAppendIfIds = " where s.Weather_Id is not null;";

            // The {0} placeholder takes the comma-separated station ids and {1} takes the "'start'
            // and 'end'" fragment built below. For example, stations 3 and 8 over January 2020
            // give "in (3,8) and Date between '2020-01-01' and '2020-01-31'".
            var sqlWeatherDayCount =
                "select Weather_Id, count(*) as DayCount from weatherday where Weather_Id in ({0}) and Date between {1} group by Weather_Id;";
            var sqlDatesBetween = "'{0}' and '{1}'";

            // The id filter applies only below project level. At project level, or with no ids,
            // every site with weather is checked.
            if (request.Ids != null && request.Ids.Count > 0 && request.Level > Level.Project)
            {
                // For example, ids 4 and 7 become "4,7" for the IN list.
                var ids = string.Join(",", request.Ids);
                string alias;
                // The alias selects which joined table's Id the ids are matched against. Site uses
                // s and Area uses a, while every other level above Project falls to the meter
                // alias.
                switch (request.Level)
                {
                    case Level.Site:
                        alias = "s";
                        break;
                    case Level.Area:
                        alias = "a";
                        break;
                    default:
                        alias = "m";
                        break;
                }

                // The ids are formatted straight into the SQL text, so only numeric ids may reach
                // this method.
                sqlAppendIfIds = string.Format(" where s.Weather_Id is not null and {0}.Id in ({1});", alias, ids);
            }

            sqlWeather += sqlAppendIfIds;

            // Every switch branch assigns both dates, which C# requires before they are used in
            // the format call below.
            DateTime startDate, endDate;
            switch (request.DateRangeOption)
            {
                case DateRangeParameterOption.AllBills:
                    // If no bills exist, minPM or maxPM stays null and the following dereference
                    // throws.
                    PeriodMonth minPM, maxPM;
                    // AllBills spans from the start of the earliest billed period month to the end
                    // of the latest one, over the same level and ids as the request.
                    QueryMaxPeriodMonth(request.Level, request.Ids, database, out minPM, out maxPM);
                    startDate = minPM.StartDate;
                    endDate = maxPM.EndDate;
                    break;
                case DateRangeParameterOption.LastMonths:

                    // Only the maximum is used in this branch, and it anchors the end date to the
                    // last billed period month.
                    QueryMaxPeriodMonth(request.Level, request.Ids, database, out minPM, out maxPM);
                    endDate = maxPM.EndDate;
                    var presetEndDate = request.EndDate;
                    // Start is the first day of the preset end month, moved back MonthCount-1
                    // months. Example: end 2021-06-15 with 12 months gives 2020-07-01. The end
                    // date itself still comes from the last bill, not from the preset.
                    var endDatePlus1Month = new DateTime(presetEndDate.Year, presetEndDate.Month, 1);
                    startDate = endDatePlus1Month.AddMonths(-(request.MonthCount - 1));
                    break;
                case DateRangeParameterOption.Ytd:
                    // This sets request.StartDate and EndDate as a side effect on the caller's
                    // request object.
                    ServicesHelper.SetYtdRequestDate(request, projectSettings);
                    // These values are read after SetYtdRequestDate has run, so they are the
                    // year-to-date bounds it computed.
                    startDate = request.StartDate;
                    endDate = request.EndDate;
                    break;

                default:
                    // Any other option, such as StartEndDates or ReportingMonth, uses the
                    // StartDate and EndDate already on the request without change.
                    startDate = request.StartDate;
                    endDate = request.EndDate;
                    break;
            }

            // Dates are written in ISO format so the SQL comparison does not depend on the
            // server's culture.
            sqlDatesBetween = string.Format(sqlDatesBetween, startDate.ToString("yyyy-MM-dd"), endDate.ToString("yyyy-MM-dd"));

            using (var connection = database.OpenConnection())
            {
                var weatherIds = connection.Query<long?>(sqlWeather);

                // No weather assigned to any selected item means the coverage check fails, and it
                // never counts as vacuously true.
                if (weatherIds.Any(x => x.HasValue))
                {
                    // All weather ids are joined with commas, so the list may contain the distinct
                    // NULL as an empty element.
                    var weatherIdsSql = string.Join(",", weatherIds);
                    // The template is formatted only after at least one non-null station id is
                    // known, so the IN list is never empty.
                    sqlWeatherDayCount = string.Format(sqlWeatherDayCount, weatherIdsSql, sqlDatesBetween);
                    // Weatherday rows are grouped by station, so a station with no days in the
                    // range yields no row at all rather than a zero count.
                    var weatherCounts = connection.Query<WeatherDayCountRow>(sqlWeatherDayCount);

                    // The +1 makes the day count inclusive of both ends.
                    var daysCount = endDate.Subtract(startDate).Days + 1;

                    // Coverage fails when some weather station returned no rows at all in the
                    // range, or when any station has fewer days than the inclusive span. Example:
                    // 2020-01-01 to 2020-01-31 needs 31 rows per station.
                    if (weatherCounts.Count() < weatherIds.Count() || weatherCounts.Any(x => x.DayCount < daysCount))
                    {
                        isValid = false;
                    }
                }
                else
                {
                    isValid = false;
                }
                return isValid;
            }
        }

        public static Meter GetMeterById(IRepository repository, long meterId)
        {
            return repository.Find<Meter>(x => x.Id == meterId).FirstOrDefault();
        }

        /// <summary>
        /// Returns every rate group item of the meter, or an empty list when it has none.
        /// </summary>
        public static List<MeterRateGroupItem> GetMeterRateGroupItemsByMeterId(IRepository repository, long meterId)
        {
            return repository.Find<MeterRateGroupItem>(x => x.Meter.Id == meterId).ToList();
        }


        /// <summary>
        /// Loads a meter's bills for one scenario. MeterActualBillsQuery is used for the Actual
        /// scenario and MeterCalculatedBillsQuery for every other scenario. The request's date
        /// option sets the same window on both queries, and startBillNumber and billCount page the
        /// result only for AllBills.
        /// </summary>
        public static List<CalculatedBillRow> QueryCalculatedMeterBills(
            long meterId,
            ScenarioType scenarioType,
            DataRequestDateRange request,
            IDatabase database,
            int startBillNumber = 0,
            int billCount = 0,
            bool usePeriodMonthEndDate = false)
        {
            // Both queries are built and given the same filters, but only the one chosen by
            // scenarioType is executed below.
            var query = new MeterCalculatedBillsQuery
            {
                MeterId = meterId,
                ScenarioType = scenarioType,
            };

            var actualQuery = new MeterActualBillsQuery
            {
                MeterId = meterId
            };

            // AllBills has no case here, so neither query receives a date or period-month filter.
            // The meter's full bill list is loaded before any paging.
            switch (request.DateRangeOption)
            {
                case DateRangeParameterOption.LastMonths:
                    var lastPeriodMonth = QueryMaxPeriodMonth(meterId, database);
                    // A meter without any bill returns an empty list instead of building an
                    // unbounded query.
                    if (lastPeriodMonth == null)
                    {
                        return new List<CalculatedBillRow>();
                    }

                    // This is the first period month of the last MonthCount months ending at the
                    // meter's latest bill. Example: latest 2021-06 with MonthCount 3 gives
                    // 2021-04.
                    query.PeriodMonthFilter.PeriodMonth1 = lastPeriodMonth.Add(-(request.MonthCount - 1));
                    // The actual-bills query gets the same first period month, so both scenarios
                    // share one window.
                    actualQuery.PeriodMonthFilter.PeriodMonth1 = lastPeriodMonth.Add(-(request.MonthCount - 1));
                    break;
                case DateRangeParameterOption.StartEndDates:
                case DateRangeParameterOption.Ytd:
                    query.DateRangeFilter.StartDate = request.StartDate;
                    query.DateRangeFilter.EndDate = request.EndDate;
                    actualQuery.DateRangeFilter.StartDate = request.StartDate;
                    actualQuery.DateRangeFilter.EndDate = request.EndDate;
                    // Only when the flag is set are the bills matched on the period month end
                    // date. Otherwise the filters keep whatever Alias they were created with.
                    if (usePeriodMonthEndDate)
                    {
                        query.DateRangeFilter.Alias = "pm.EndDate";
                        actualQuery.DateRangeFilter.Alias = "pm.EndDate";
                    }
                    break;
                case DateRangeParameterOption.ReportingMonth:
                    // StartMonth and EndMonth must be 1 to 12, because the DateTime constructor
                    // throws ArgumentOutOfRangeException for a month of 0 or 13.
                    var startDate = new DateTime(request.StartYear, request.StartMonth, 1);
                    var endDate = new DateTime(request.EndYear, request.EndMonth, 1);
                    // This is the last day of the end month. Example: 2021-02 gives 2021-02-28.
                    endDate = endDate.AddMonths(1).AddDays(-1);

                    query.DateRangeFilter.StartDate = startDate;
                    query.DateRangeFilter.EndDate = endDate;
                    actualQuery.DateRangeFilter.StartDate = startDate;
                    actualQuery.DateRangeFilter.EndDate = endDate;

                    // Month periods always filter on the period month end date rather than on the
                    // bill dates.
                    query.DateRangeFilter.Alias = "pm.EndDate";
                    actualQuery.DateRangeFilter.Alias = "pm.EndDate";
                    break;
            }

            using (var connection = database.OpenConnection())
            {
                // Every scenario other than Actual runs the calculated query, which filters by the
                // ScenarioType set above.
                var data = scenarioType == ScenarioType.Actual ?
                    connection.Query<CalculatedBillRow>(actualQuery.BuildSql()).ToList()
                    : connection.Query<CalculatedBillRow>(query.BuildSql()).ToList();

                foreach (var bill in data)
                {
                    // Every row is marked as Actual normalization, whatever the scenario.
                    bill.NormalizationMethod = NormalizationMethod.BillDate;
                }

                // Paging by bill number applies only to AllBills. startBillNumber is 1-based: 1
                // skips nothing. A zero in either argument returns every bill.
                if (request.DateRangeOption == DateRangeParameterOption.AllBills && startBillNumber > 0 && billCount > 0)
                {
                    // For example, start 5 with count 4 skips four bills and returns bills 5 to 8.
                    // Take simply stops early when fewer bills remain.
                    data = data.Skip(startBillNumber - 1).Take(billCount).ToList();
                }

                return data;
            }
        }


        /// <summary>
        /// Single-meter form of the period-month lookup. It returns only the latest billed period
        /// month, or null, and ignores the minimum.
        /// </summary>
        public static PeriodMonth QueryMaxPeriodMonth(long meterId, IDatabase database)
        {
            var query = new MinMaxBillPeriodMonthQuery
            {
                Level = Level.Meter,
            };
            // Level is set on both the query and its filter, matching the other level-filtered
            // queries in this class.
            query.LevelFilter.Level = Level.Meter;
            query.LevelFilter.Ids.Add(meterId);

            using (var connection = database.OpenConnection())
            {
                // Dapper maps result columns onto the Row type by name, so only the
                // MaxPeriodMonthId column matters here.
                var rows = connection.Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(query.BuildSql());
                var maxRow = rows.FirstOrDefault();

                // A MaxPeriodMonthId of zero is treated as having no bills.
                if (maxRow == null || maxRow.MaxPeriodMonthId == 0)
                {
                    return null;
                }
                return ModelHelpers.NewPeriodMonth(maxRow.MaxPeriodMonthId);
            }
        }

        /// <summary>
        /// Multi-item form of the period-month lookup. It reports both the earliest and latest
        /// billed period months for the given level and ids, with either left null when
        /// unavailable.
        /// </summary>
        public static void QueryMaxPeriodMonth(Level forLevel, IList<long> levelItemIds, IDatabase database, out PeriodMonth minPeriodMonth, out PeriodMonth maxPeriodMonth)
        {
            // Out parameters must be assigned on every path, so both start as null and the no-row
            // case needs no further handling.
            minPeriodMonth = null;
            maxPeriodMonth = null;

            var query = new MinMaxBillPeriodMonthQuery
            {
                Level = forLevel,
            };
            query.LevelFilter.Level = forLevel;
            // The caller's id list is assigned as given and is not copied here. A null or empty
            // list is passed through to the query unchanged.
            query.LevelFilter.Ids = levelItemIds;

            using (var connection = database.OpenConnection())
            {
                var rows = connection.Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(query.BuildSql());
                var row = rows.FirstOrDefault();

                if (row != null)
                {
                    // Ids of zero or below leave the out value null, so callers must null-check
                    // both of them.
                    if (row.MinPeriodMonthId > 0)
                    {
                        minPeriodMonth = ModelHelpers.NewPeriodMonth(row.MinPeriodMonthId);
                    }
                    if (row.MaxPeriodMonthId > 0)
                    {
                        maxPeriodMonth = ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
                    }
                }
            }
        }

        /// <summary>
        /// Year-based variant that filters normalized bills by a list of report years plus a
        /// starting month, with no date-range option. ToList copies reportYears, so later changes
        /// to the caller's list do not reach the query.
        /// </summary>
        public static List<CalculatedBillRow> QueryNormalizedMeterBills(long meterId, NormalizationMethod normalizationMethod, ScenarioType scenarioType, IList<int> reportYears, int startingMonth, IDatabase database)
        {
            var query = new MeterNormalizedBillsQuery
            {
                MeterId = meterId,
                NormalizationMethod = normalizationMethod,
                ScenarioType = scenarioType,
            };

            query.YearFilter.Years = reportYears.ToList(); ;
            query.YearFilter.StartingMonth = startingMonth;

            using (var connection = database.OpenConnection())
            {
                return connection.Query<CalculatedBillRow>(query.BuildSql()).ToList();
            }
        }

        /// <summary>
        /// For every normalization other than BillDate, the meter's normalized bills are returned
        /// filtered by the request's date option.
        /// </summary>
        public static List<CalculatedBillRow> QueryNormalizedMeterBills(long meterId, NormalizationMethod normalizationMethod, ScenarioType scenarioType, DataRequestDateRange request, IDatabase database)
        {
            string sql = string.Empty;
            // Actual normalization is delegated to the calculated-bill query, so AllBills and
            // ReportingMonth requests are handled there.
            if (normalizationMethod == NormalizationMethod.BillDate)
            {
                return QueryCalculatedMeterBills(meterId, scenarioType, request, database);
            }
            var query = new MeterNormalizedBillsQuery
            {
                MeterId = meterId,
                NormalizationMethod = normalizationMethod,
                ScenarioType = scenarioType,
            };

            // ReportingMonth and AllBills fall through this switch with no date filter, so they
            // return every normalized bill for the meter.
            switch (request.DateRangeOption)
            {
                case DateRangeParameterOption.LastMonths:
                    // The window is anchored on the meter's latest bill period month, found the
                    // same way as in QueryCalculatedMeterBills.
                    var lastPeriodMonth = QueryMaxPeriodMonth(meterId, database);
                    if (lastPeriodMonth == null)
                    {
                        return new List<CalculatedBillRow>();
                    }

                    // With MonthCount 1, Add(0) keeps only the latest period month itself.
                    query.PeriodMonthFilter.PeriodMonth1 = lastPeriodMonth.Add(-(request.MonthCount - 1));
                    break;
                case DateRangeParameterOption.StartEndDates:
                case DateRangeParameterOption.Ytd:
                    // No Alias is set here, unlike QueryCalculatedMeterBills, which can switch to
                    // pm.EndDate.
                    query.DateRangeFilter.StartDate = request.StartDate;
                    query.DateRangeFilter.EndDate = request.EndDate;
                    break;
            }

            sql = query.BuildSql();
            using (var connection = database.OpenConnection())
            {
                var test = connection.Query<CalculatedBillRow>(sql).ToList();

                return test;
            }
        }

        /// <summary>
        /// Returns every TMY bill row of the meter for one scenario, without any date filtering.
        /// </summary>
        public static List<TMYBillRow> QueryTMYMeterBills(long meterId, ScenarioType scenarioType, IDatabase database)
        {
            string sql = string.Empty;

            var query = new MeterTMYBillsQuery
            {
                MeterId = meterId,
                ScenarioType = scenarioType,
            };

            sql = query.BuildSql();

            using (var connection = database.OpenConnection())
            {
                return connection.Query<TMYBillRow>(sql).ToList();
            }
        }


        /// <summary>
        /// Builds the caption that describes the bill range, using localized format strings. An
        /// option outside the five cases returns an empty string.
        /// </summary>
        public static string MakeBillsDateRangeString(DateRangeParameterOption dateRangeParam, int monthCount, DateTime startDate, DateTime endDate)
        {
            string billsStr = "";
            switch (dateRangeParam)
            {
                case DateRangeParameterOption.AllBills:
                    billsStr += LocalizedStrings.String_AllBills;
                    break;
                case DateRangeParameterOption.LastMonths:
                    billsStr += string.Format(LocalizedStrings.String_BillsForTheLastMonths, monthCount);
                    break;
                case DateRangeParameterOption.StartEndDates:
                    // ToShortDateString follows the current culture, so the caption's date format
                    // changes with the thread culture.
                    billsStr += string.Format(LocalizedStrings.String_BillsForThePeriod, startDate.ToShortDateString(), endDate.ToShortDateString());
                    break;
                case DateRangeParameterOption.ReportingMonth:
                    // The "MMM yyyy" format gives an abbreviated month name and a four-digit year,
                    // for example "Jan 2021" under an English culture.
                    billsStr += string.Format(LocalizedStrings.String_BillsForThePeriod, startDate.ToString("MMM yyyy"), endDate.ToString("MMM yyyy"));
                    break;
                case DateRangeParameterOption.Ytd:
                    billsStr += string.Format(LocalizedStrings.String_ThisYearsBills, startDate.ToShortDateString(), endDate.ToShortDateString());
                    break;
            }

            return billsStr;
        }

        /// <summary>
        /// Decides in memory whether a single bill belongs to the request's range, with no database
        /// access. For LastMonths the caller supplies the year-month index of the last bill.
        /// </summary>
        public static bool IsBillIncluded(int lastBillYearMonth, CalculatedBillRow bill, DataRequestDateRange request)
        {
            switch (request.DateRangeOption)
            {
                case DateRangeParameterOption.AllBills:
                    return true;
                // For example, a last bill in 2021-06 gives 12*2021+6 = 24258, and with MonthCount
                // 3 a bill must exceed 24255. That keeps 2021-04, 2021-05 and 2021-06.
                case DateRangeParameterOption.LastMonths:
                    // Here the bill's month is compared as 12*Year+Month, and lastBillYearMonth
                    // must be built the same way. With MonthCount 12 the bills with index greater
                    // than last-12 are kept, which is exactly the last 12 months.
                    return 12 * bill.Year + bill.Month > lastBillYearMonth - request.MonthCount;
                case DateRangeParameterOption.ReportingMonth:
                    // The (Year-1)*12 offset is applied to both sides, so ordering is all that
                    // matters. Both the start and end months are inclusive.
                    int billYearMonth = (bill.Year - 1) * 12 + bill.Month;

                    // For example, a range from 2020-11 to 2021-02 gives bounds 24239 and 24242. A
                    // bill for 2021-01 gives 24241 and is included.
                    return billYearMonth >= (request.StartYear - 1) * 12 + request.StartMonth &&
                        billYearMonth <= (request.EndYear - 1) * 12 + request.EndMonth;

                default:
                    // StartEndDates and Ytd place a bill by its end date only, with inclusive
                    // bounds.
                    return bill.EndDate >= request.StartDate &&
                        bill.EndDate <= request.EndDate;
            }

        }

        public static Project GetCurrentProject(IRepository repository)
        {
            // Single throws unless exactly one project exists.
            return repository.FindAll<Project>().Single();
        }

        /// <summary>
        /// Loads every meter without any filter.
        /// </summary>
        public static List<Meter> GetAllMeters(IRepository repository)
        {
            return repository.FindAll<Meter>().ToList();
        }

        /// <summary>
        /// Returns 0 for unknown options and for TOU costs that have no value, so missing data
        /// cannot be told apart from a real zero.
        /// </summary>
        public static double CostByCostOption(CalculatedBillRow bill, ReportCostOption costOption, TouPeriod touPeriod = TouPeriod.SumMax)
        {
            // touPeriod affects only the Consumption and Demand options. The other options read
            // the bill's flat cost fields directly.
            double value = 0;
            switch (costOption)
            {
                case ReportCostOption.Total:
                    value = bill.TotalCost;
                    break;
                case ReportCostOption.Credit:
                    value = bill.CreditCost;
                    break;
                case ReportCostOption.Miscellaneous:
                    value = bill.MiscCost;
                    break;
                case ReportCostOption.Tax:
                    value = bill.TaxCost;
                    break;
                case ReportCostOption.Consumption:
                    {
                        var tempVal = bill.ConsumptionCost(touPeriod);
                        if (tempVal.HasValue)
                        {
                            // The decimal to double conversion may lose precision for very large
                            // amounts.
                            value = (double)tempVal.Value;
                        }
                    }
                    break;
                case ReportCostOption.Demand:
                    {
                        var tempVal = bill.DemandCost(touPeriod);
                        if (tempVal.HasValue)
                        {
                            value = (double)tempVal.Value;
                        }
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// A period outside the named TOU bands falls back to the total or maximum figure. An
        /// unknown TouType yields null.
        /// </summary>
        public static double? BillValueByTOU(CalculatedBillRow bill, TouType toutype, TouPeriod touperiod)
        {
            double? result;

            result = null;
            // Each TouType branch maps the same five named periods to that type's bill fields.
            // SumMax and any other period fall to the default.
            if (toutype == TouType.Consumption)
            {
                switch (touperiod)
                {
                    case TouPeriod.OnPeak:
                        result = bill.OnPeakConsumption;
                        break;
                    case TouPeriod.OffPeak:
                        result = bill.OffPeakConsumption;
                        break;
                    case TouPeriod.PartPeak:
                        result = bill.PartPeakConsumption;
                        break;
                    case TouPeriod.SuperOffPeak:
                        result = bill.SuperOffPeakConsumption;
                        break;
                    case TouPeriod.SuperOnPeak:
                        result = bill.SuperOnPeakConsumption;
                        break;
                    default:
                        result = bill.TotalConsumption;
                        break;
                }
            }
            else if (toutype == TouType.Demand)
            {
                switch (touperiod)
                {
                    case TouPeriod.OnPeak:
                        result = bill.OnPeakDemand;
                        break;
                    case TouPeriod.OffPeak:
                        result = bill.OffPeakDemand;
                        break;
                    case TouPeriod.PartPeak:
                        result = bill.PartPeakDemand;
                        break;
                    case TouPeriod.SuperOffPeak:
                        result = bill.SuperOffPeakDemand;
                        break;
                    case TouPeriod.SuperOnPeak:
                        result = bill.SuperOnPeakDemand;
                        break;
                    default:
                        result = bill.MaxDemand;
                        break;
                }
            }
            else if (toutype == TouType.BilledDemand)
            {
                switch (touperiod)
                {
                    case TouPeriod.OnPeak:
                        result = bill.OnPeakBilledDemand;
                        break;
                    case TouPeriod.OffPeak:
                        result = bill.OffPeakBilledDemand;
                        break;
                    case TouPeriod.PartPeak:
                        result = bill.PartPeakBilledDemand;
                        break;
                    case TouPeriod.SuperOffPeak:
                        result = bill.SuperOffPeakBilledDemand;
                        break;
                    case TouPeriod.SuperOnPeak:
                        result = bill.SuperOnPeakBilledDemand;
                        break;
                    default:
                        result = bill.MaxBilledDemand;
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike CostByCostOption, a missing cost is not turned into zero: a null from the bill
        /// stays null, and an unknown TouType also yields null.
        /// </summary>
        public static decimal? BillCostByTOU(CalculatedBillRow bill, TouType toutype, TouPeriod touperiod)
        {
            decimal? result;

            result = null;
            switch (toutype)
            {
                case TouType.Consumption:
                    result = bill.ConsumptionCost(touperiod);
                    break;
                case TouType.Demand:
                    result = bill.DemandCost(touperiod);
                    break;
                case TouType.BilledDemand:
                    result = bill.BilledDemandCost(touperiod);
                    break;
            }
            return result;
        }

        /// <summary>
        /// scenarioTypeString is left unchanged, and an empty list is returned, for an unmatched
        /// value. The order of the list is the display order, for example Actual before
        /// Year1Baseline in ActualMinusYear1Baseline.
        /// </summary>
        public static List<ScenarioType> ParseReportScenarioType(ReportScenarioType reportScenarioType, ref string scenarioTypeString)
        {
            List<ScenarioType> result = new List<ScenarioType>();
            switch (reportScenarioType)
            {
                case ReportScenarioType.Actual:
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_Actual;
                    break;
                case ReportScenarioType.SimActual:
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_SimActual;
                    break;
                case ReportScenarioType.Baseline:
                    result.Add(ScenarioType.Baseline);
                    scenarioTypeString = LocalizedStrings.String_Baseline;
                    break;
                case ReportScenarioType.Target:
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_Target;
                    break;
                case ReportScenarioType.Target2:
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_Target2;
                    break;
                // For the Minus options the list follows the order in the option name, so
                // BaselineMinusActual gives Baseline then Actual. BaselineSlashActual yields the
                // same list with a different label.
                case ReportScenarioType.BaselineMinusActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_Baseline_Actual;
                    break;
                case ReportScenarioType.BaselineMinusSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_Baseline_SimActual;
                    break;
                case ReportScenarioType.BaselineMinusTarget:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_Baseline_Target;
                    break;
                case ReportScenarioType.BaselineMinusTarget2:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_Baseline_Target2;
                    break;
                case ReportScenarioType.SimActualMinusActual:
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_SimActual_Actual;
                    break;
                case ReportScenarioType.ActualBaseline:
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.Baseline);
                    scenarioTypeString = LocalizedStrings.String_Actual_Baseline;
                    break;
                case ReportScenarioType.ActualSimActualBaselineTarget:
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_Actual_SimActual_Baseline_Target;
                    break;
                case ReportScenarioType.ActualSimActualBaselineTarget2:
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_Actual_SimActual_Baseline_Target2;
                    break;
                case ReportScenarioType.BaselineSlashActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashActual;
                    break;
                case ReportScenarioType.BaselineSlashActualSlashSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashActualSlashSimActual;
                    break;
                case ReportScenarioType.BaselineSlashActualSlashSimActualSlashTarget:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashActualSlashSimActualSlashTarget;
                    break;
                case ReportScenarioType.BaselineSlashActualSlashSimActualSlashTarget2:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashActualSlashSimActualSlashTarget2;
                    break;
                case ReportScenarioType.BaselineSlashSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashSimActual;
                    break;
                // BaselineTarget and BaselineSlashTarget produce the same list and the same label,
                // and so do BaselineTarget2 and BaselineSlashTarget2.
                case ReportScenarioType.BaselineTarget:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget;
                    break;
                case ReportScenarioType.BaselineTarget2:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget2;
                    break;
                case ReportScenarioType.BaselineSlashTargetSlashActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTargetSlashActual;
                    break;
                case ReportScenarioType.BaselineSlashTarget2SlashActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget2SlashActual;
                    break;
                case ReportScenarioType.BaselineSlashTargetSlashSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTargetSlashSimActual;
                    break;
                case ReportScenarioType.BaselineSlashTarget2SlashSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget2SlashSimActual;
                    break;
                case ReportScenarioType.SimActualSlashActual:
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_SimActualSlashActual;
                    break;
                case ReportScenarioType.BaselineSlashTarget:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget;
                    break;
                case ReportScenarioType.BaselineSlashTarget2:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashTarget2;
                    break;
                // The Prelim options mirror the Baseline options case for case, with
                // PreliminaryBaseline in place of Baseline.
                case ReportScenarioType.PrelimBaseline:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaseline;
                    break;
                case ReportScenarioType.PrelimBaselineMinusActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaseline_Actual;
                    break;
                case ReportScenarioType.PrelimBaselineMinusSimActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaseline_SimActual;
                    break;
                case ReportScenarioType.PrelimBaselineMinusTarget:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaseline_Target;
                    break;
                case ReportScenarioType.PrelimBaselineMinusTarget2:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaseline_Target2;
                    break;
                case ReportScenarioType.PrelimBaselineSlashActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashActualSlashSimActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashActualSlashSimActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashActualSlashSimActualSlashTarget:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashActualSlashSimActualSlashTarget;
                    break;
                case ReportScenarioType.PrelimBaselineSlashActualSlashSimActualSlashTarget2:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashActualSlashSimActualSlashTarget2;
                    break;
                case ReportScenarioType.PrelimBaselineSlashSimActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashSimActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTarget:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTarget;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTarget2:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target2);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTarget2;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTargetSlashActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTargetSlashActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTarget2SlashActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target2);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTarget2SlashActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTargetSlashSimActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTargetSlashSimActual;
                    break;
                case ReportScenarioType.PrelimBaselineSlashTarget2SlashSimActual:
                    result.Add(ScenarioType.PreliminaryBaseline);
                    result.Add(ScenarioType.Target2);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_PrelimBaselineSlashTarget2SlashSimActual;
                    break;
                // The Year1Baseline options keep the order in the option name, so
                // ActualMinusYear1Baseline lists Actual first.
                case ReportScenarioType.Year1Baseline:
                    result.Add(ScenarioType.Year1Baseline);
                    scenarioTypeString = LocalizedStrings.String_Year1Baseline;
                    break;
                case ReportScenarioType.ActualMinusYear1Baseline:
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.Year1Baseline);
                    scenarioTypeString = LocalizedStrings.String_Actual_Year1Baseline;
                    break;
                case ReportScenarioType.SimActualMinusYear1Baseline:
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Year1Baseline);
                    scenarioTypeString = LocalizedStrings.String_SimActual_Year1Baseline;
                    break;
                case ReportScenarioType.ActualSlashYear1Baseline:
                    result.Add(ScenarioType.Actual);
                    result.Add(ScenarioType.Year1Baseline);
                    scenarioTypeString = LocalizedStrings.String_ActualSlashYear1Baseline;
                    break;
                case ReportScenarioType.SimActualSlashYear1Baseline:
                    result.Add(ScenarioType.SimActual);
                    result.Add(ScenarioType.Year1Baseline);
                    scenarioTypeString = LocalizedStrings.String_SimActualSlashYear1Baseline;
                    break;
                // This option pairs Baseline with Year1Baseline.
                case ReportScenarioType.BaselineSlashYear1BaselineSlashActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Year1Baseline);
                    result.Add(ScenarioType.Actual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashYear1BaselineSlashActual;
                    break;
                case ReportScenarioType.BaselineSlashYear1BaselineSlashSimActual:
                    result.Add(ScenarioType.Baseline);
                    result.Add(ScenarioType.Year1Baseline);
                    result.Add(ScenarioType.SimActual);
                    scenarioTypeString = LocalizedStrings.String_BaselineSlashYear1BaselineSlashSimActual;
                    break;
                default:
                    break;
            }
            return result;
        }


        /// <summary>
        /// An empty parse result stays empty. Only a count of exactly one gains Data.
        /// </summary>
        public static ScenarioType[] GetReportScenarios(ReportScenarioType reportScenarioType, ref string scenarioTypeString)
        {
            // For example, Actual becomes [Actual, Data], while BaselineMinusActual stays
            // [Baseline, Actual] with no Data added.
            List<ScenarioType> result = ParseReportScenarioType(reportScenarioType, ref scenarioTypeString);

            //a single requested scenario is always paired with Data
            if (result.Count == 1)
            {
                result.Add(ScenarioType.Data);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Reads the square area in effect for one item at asOfDate and converts it with the
        /// multiplier through ConvertToDisplay.
        /// </summary>
        public static double GetEffectiveSquareAreaAsOf(long itemId, Level itemLevel, DateTime asOfDate, IDatabase database, double multiplier)
        {
            // 1.0 is returned when no area row exists, so callers dividing by the area never
            // divide by zero.
            var result = 1.0;
            var query = new SquareAreaQuery
            {
                EffectiveDate = asOfDate,
                Level = itemLevel,
            };
            // The id is appended to the filter's existing list, and Level is set on both the query
            // and its filter.
            query.LevelFilter.Ids.Add(itemId);
            query.LevelFilter.Level = itemLevel;

            using (var connection = database.OpenConnection())
            {
                var row = connection.Query<SquareAreaQuery.Row>(query.BuildSql()).FirstOrDefault();
                if (row != null)
                {
                    // Only the first returned row is converted. Any further rows are ignored.
                    result = UnitConversionHelpers.ConvertToDisplay(row.SquareArea, multiplier);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns every area row for the item in effect at the date, without unit conversion.
        /// GetEffectiveSquareAreaAsOf, by contrast, keeps the first row and converts it.
        /// </summary>
        public static IEnumerable<SquareAreaQuery.Row> GetSquareAreas(long itemId, Level itemLevel, DateTime asOfDate, IDatabase database)
        {
            IEnumerable<SquareAreaQuery.Row> result = new List<SquareAreaQuery.Row>();
            var query = new SquareAreaQuery
            {
                EffectiveDate = asOfDate,
                Level = itemLevel,
            };

            query.LevelFilter.Ids.Add(itemId);
            query.LevelFilter.Level = itemLevel;

            using (var connection = database.OpenConnection())
            {
                // The result is enumerated after the connection is disposed. This relies on the
                // query buffering its results.
                result = connection.Query<SquareAreaQuery.Row>(query.BuildSql());
            }
            return result;
        }


        /// <summary>
        /// Returns all weather days of the site's assigned station, with no date bounds. A missing
        /// site or a site with no station gives an empty list.
        /// </summary>
        public static IList<WeatherDay> GetWeatherDays(IRepository repository, IDatabase database, long siteId)
        {
            var site = repository.Find<Site>(siteId);
            IList<WeatherDay> result;
            if (site != null && site.Weather != null)
            {
                var wID = site.Weather.Id;
                using (var connection = database.OpenConnection())
                {
                    // The opened connection is not passed to the repository. The repository runs
                    // its own query.
                    result = repository.Find<WeatherDay>(x => x.Weather.Id == wID);
                }
            }
            else
            {
                return new List<WeatherDay>();
            }
            return result;
        }

        /// <summary>
        /// Same lookup as GetWeatherDays, but it reads the site's WeatherTMY station. TMY days are
        /// told apart from actual days only by station id.
        /// </summary>
        public static IList<WeatherDay> GetTMYWeatherDays(IRepository repository, IDatabase database, long siteId)
        {
            var site = repository.Find<Site>(siteId);
            IList<WeatherDay> result;
            if (site != null && site.WeatherTMY != null)
            {
                var wID = site.WeatherTMY.Id;
                using (var connection = database.OpenConnection())
                {
                    result = repository.Find<WeatherDay>(x => x.Weather.Id == wID);
                }
            }
            else
            {
                return new List<WeatherDay>();
            }
            return result;
        }

        /// <summary>
        /// Date bounded form of GetWeatherDays. Both minDate and maxDate are inclusive.
        /// </summary>
        public static IList<WeatherDay> GetWeatherDays(IRepository repository, IDatabase database, long siteId, DateTime minDate, DateTime maxDate)
        {
            var site = repository.Find<Site>(siteId);
            IList<WeatherDay> result;
            if (site != null && site.Weather != null)
            {
                var wID = site.Weather.Id;
                using (var connection = database.OpenConnection())
                {
                    result = repository.Find<WeatherDay>(x => x.Weather.Id == wID && x.Date >= minDate && x.Date <= maxDate);
                }
            }
            else
            {
                return new List<WeatherDay>();
            }
            return result;
        }

        /// <summary>
        /// Reloads the site's station as its own Weather entity. The result is null when the site
        /// or its station is missing, or when no Weather row has that id.
        /// </summary>
        public static Weather GetWeather(IRepository repository, IDatabase database, long siteId)
        {
            var site = repository.Find<Site>(siteId);
            Weather result;
            if (site != null && site.Weather != null)
            {
                var wID = site.Weather.Id;
                using (var connection = database.OpenConnection())
                {
                    result = repository.Find<Weather>(x => x.Id == wID).FirstOrDefault();
                }
            }
            else
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// TMY counterpart of GetWeather, which reads the site's WeatherTMY reference instead.
        /// </summary>
        public static Weather GetTMYWeather(IRepository repository, IDatabase database, long siteId)
        {
            var site = repository.Find<Site>(siteId);
            Weather result;
            if (site != null && site.WeatherTMY != null)
            {
                var wID = site.WeatherTMY.Id;
                using (var connection = database.OpenConnection())
                {
                    result = repository.Find<Weather>(x => x.Id == wID).FirstOrDefault();
                }
            }
            else
            {
                return null;
            }
            return result;
        }

        /// <summary>
        /// Picks one tuning for the meter and copies its fit statistics, first equation members per
        /// kind, variable members and bill window into a TuningDataBlock. Variables are loaded with
        /// their definitions, registers and adjustments.
        /// </summary>
        public static TuningDataBlock GetTuningData(IRepository repository, IDatabase database, long meterId, TouType touType, TouPeriod? touPeriod = null, Tuning _tuning = null)
        {
            TuningDataBlock result = new TuningDataBlock();

            // The meter is loaded even when a tuning is passed in, because its bill-window fields
            // are read below. It must therefore exist whenever a tuning is found.
            var meter = repository.Find<Meter>(x => x.Id == meterId).FirstOrDefault();

            // Only tunings of the requested TouType are candidates. This filter is bypassed
            // entirely when _tuning is supplied.
            var tunings = repository.Find<Tuning>(x => x.Meter.Id == meterId &&
                (int)x.TouType == (int)touType);

            // Priority is an explicitly passed tuning, then the requested TOU period, then the
            // meter setting. With IsTuneBySumTou the SumMax tuning is used, otherwise the first
            // non-SumMax tuning. meter must exist unless one of the first two is supplied.
            var tuning = _tuning != null
                ? _tuning
                : touPeriod.HasValue
                    ? tunings.FirstOrDefault(x => x.TouPeriod == touPeriod.Value)
                    : meter.IsTuneBySumTou ? tunings.FirstOrDefault(x => x.TouPeriod == TouPeriod.SumMax)
                    : tunings.FirstOrDefault(x => x.TouPeriod != TouPeriod.SumMax);

            // When no tuning matches, for example when touPeriod has no tuning, the block is
            // returned with tuning null and every field at its default.
            if (tuning != null)
            {
                result.tuning = tuning;
                result.R2 = tuning.R2;
                result.Bias = tuning.Bias;
                result.Cvrmse = tuning.Cvrmse;
                result.SSE = tuning.SSE;

                // Each member kind is fetched with its own Find call, so a tuning costs four
                // member lookups plus three more per variable member.
                var bl = repository.Find<TuningEquationMember>(x => x.Tuning.Id == tuning.Id
                && (int)x.TuningEquationMemberKind == (int)TuningEquationMemberKind.Baseload);

                var ht = repository.Find<TuningEquationMember>(x => x.Tuning.Id == tuning.Id &&
                    (int)x.TuningEquationMemberKind == (int)TuningEquationMemberKind.Heating);

                var cl = repository.Find<TuningEquationMember>(x => x.Tuning.Id == tuning.Id
                    && (int)x.TuningEquationMemberKind == (int)TuningEquationMemberKind.Cooling);

                var vr = repository.Find<TuningEquationMember>(x => x.Tuning.Id == tuning.Id && (int)x.TuningEquationMemberKind == (int)TuningEquationMemberKind.Variable);

                // Only the first baseload, heating and cooling member is used. Any extra members
                // of the same kind are ignored.
                if (bl != null && bl.Count > 0)
                {
                    result.HasBaseload = true;
                    result.BaseloadCoefficient = bl[0].RegressionCoefficient;
                    result.BiasAdjustValue= bl[0].BiasAdjustValue;
                }

                if (ht != null && ht.Count > 0)
                {
                    result.HasHeating = true;
                    result.HeatingBalancePoint = ht[0].BalancePoint;
                    result.HeatingCoefficient = ht[0].RegressionCoefficient;
                }

                if (cl != null && cl.Count > 0)
                {
                    result.HasCooling = true;
                    result.CoolingBalancePoint = cl[0].BalancePoint;
                    result.CoolingCoefficient = cl[0].RegressionCoefficient;
                }

                if (vr != null && vr.Count > 0)
                {
                    result.HasVariables = true;

                    // VariableCoefficients and Variables are filled in step, so index i in one
                    // list matches index i in the other.
                    foreach (var varMember in vr)
                    {
                        result.VariableCoefficients.Add(varMember.RegressionCoefficient);
                        result.Variables.Add(varMember.Variable);

                        // This reloads the definition, registers and adjustments onto the
                        // variable, so later use needs no open session.
                        varMember.Variable.VariableDefinition = repository.Find<VariableDefinition>(x => x.Id == varMember.Variable.VariableDefinition.Id).FirstOrDefault();
                        varMember.Variable.VariableDefinition.VariableRegisterItems =
                            repository.Find<VariableRegister>(x => x.VariableDefinition.Id == varMember.Variable.VariableDefinition.Id);

                        // Wrapping the results in a HashSet drops any adjustments that compare
                        // equal under VariableAdjustment's equality.
                        var temp = new HashSet<VariableAdjustment>(repository.Find<VariableAdjustment>(x => x.Variable.Id == varMember.Variable.Id));
                        varMember.Variable.VariableAdjustments = temp;
                    }
                }

                // The bill window follows the tuning type. PreRetrofit uses the first set of meter
                // fields and any other type uses the second.
                result.StartBillNumber = tuning.TuningType == TuningType.PreRetrofit ? meter.TuningStartBillNumber : meter.Tuning2StartBillNumber;
                // The same TuningType test picks the bill count. PreRetrofit reads
                // TuningNumberOfBills and any other type reads Tuning2NumberOfBills.
                result.TuneBillsCount = tuning.TuningType == TuningType.PreRetrofit ? meter.TuningNumberOfBills : meter.Tuning2NumberOfBills;
                if (!string.IsNullOrEmpty(tuning.ExcludedBillsJson))
                {
                    // ExcludedBills is left as an empty list when no JSON is stored.
                    result.ExcludedBills = JsonConvert.DeserializeObject<List<long>>(tuning.ExcludedBillsJson);
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the dates spanned by the meter's tuning bill window. Only the
        /// TuningStartBillNumber and TuningNumberOfBills fields are read, never the second pair
        /// that GetTuningData uses for other tuning types.
        /// </summary>
        public static void GetTuningStartEndDates(IRepository repository, long meterId, out DateTime startDate, out DateTime endDate)
        {
            var meter = repository.Find<Meter>(x => x.Id == meterId).FirstOrDefault();

            // TuningStartBillNumber is 1-based over bills ordered by EndDate. Example: start 3
            // with 12 bills takes bills 3 to 14.
            var bills = repository.Find<Bill>(x => x.Meter.Id == meterId).OrderBy(x => x.EndDate).Skip(meter.TuningStartBillNumber - 1).Take(meter.TuningNumberOfBills).ToList();
            if (bills.Count > 0)
            {
                // The range runs from the first bill's StartDate to the last bill's EndDate, so it
                // covers the whole window even if bills overlap.
                startDate = bills.First().StartDate;
                endDate = bills.Last().EndDate;
            }
            else
            {
                // MinDateTime in both outputs marks that no bills fell in the tuning window.
                startDate = Constants.MinDateTime;
                endDate = Constants.MinDateTime;
            }
        }

        /// <summary>
        /// Reloads only the variable definition. Registers and adjustments are not loaded here,
        /// unlike the two methods below.
        /// </summary>
        public static Variable GetVariableById(IRepository repository, long variableId)
        {
            var result = repository.Find<Variable>(x => x.Id == variableId).FirstOrDefault();
            if (result != null)
            {
                // The variable's VariableDefinition reference must be non-null, since its Id is
                // read to reload it.
                result.VariableDefinition = repository.Find<VariableDefinition>(x => x.Id == result.VariableDefinition.Id).FirstOrDefault();
            }
            return result;
        }

        public static Variable GetVariableWithRegistersById(IRepository repository, long variableId, long projectId, long siteId, long areaId, long meterId)
        {
            // The variable is returned only if it belongs to one of the given project, site, area
            // or meter.
            var result = repository.Find<Variable>(x => x.Id == variableId && ( x.Project.Id == projectId || x.Site.Id == siteId || x.Area.Id == areaId || x.Meter.Id == meterId)).FirstOrDefault();
            if (result != null)
            {
                // Loads the definition, its registers and the adjustments the same way
                // GetTuningData does for its variable members.
                result.VariableDefinition = repository.Find<VariableDefinition>(x => x.Id == result.VariableDefinition.Id).FirstOrDefault();
                result.VariableDefinition.VariableRegisterItems = repository.Find<VariableRegister>(x => x.VariableDefinition.Id == result.VariableDefinition.Id);

                var temp = new HashSet<VariableAdjustment>(repository.Find<VariableAdjustment>(x => x.Variable.Id == result.Id));
                result.VariableAdjustments = temp;
            }
            return result;
        }

        /// <summary>
        /// Returns every variable attached to any of the four owners. Each variable costs three
        /// more Find calls to load its definition, registers and adjustments.
        /// </summary>
        public static IList<Variable> GetMeterVariablesWithRegisters(IRepository repository, long projectId, long siteId, long areaId, long meterId)
        {
            var result = repository.Find<Variable>(x => x.Project.Id == projectId || x.Site.Id == siteId || x.Area.Id == areaId || x.Meter.Id == meterId).ToList();
            foreach (var variable in result)
            {
                variable.VariableDefinition = repository.Find<VariableDefinition>(x => x.Id == variable.VariableDefinition.Id).FirstOrDefault();
                variable.VariableDefinition.VariableRegisterItems = repository.Find<VariableRegister>(x => x.VariableDefinition.Id == variable.VariableDefinition.Id);

                var temp = new HashSet<VariableAdjustment>(repository.Find<VariableAdjustment>(x => x.Variable.Id == variable.Id));
                variable.VariableAdjustments = temp;
            }

            return result;
        }

        /// <summary>
        /// Enum values return their Display name when one is present, otherwise ToString. Any
        /// exception, including a null argument, returns an empty string.
        /// </summary>
        public static string GetDisplayAttribute<T>(T arg)
        {
            try
            {
                string result = arg.ToString();
                var type = arg.GetType();

                if (type.IsEnum)
                {
                    // GetMember looks the value up by its ToString name. A combined flags value
                    // such as "A, B" matches no member, so memInfo is empty and the ToString text
                    // is kept.
                    var memInfo = type.GetMember(arg.ToString());

                    if (memInfo.Length > 0)
                    {
                        var attributes = memInfo[0].
                            GetCustomAttributes(typeof(DisplayAttribute), false);

                        if (attributes.Length > 0)
                        {
                            result = ((DisplayAttribute)attributes[0]).GetName();
                        }
                    }
                }

                return result;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Loads all of the meter's tunings in one NHibernate session with the meter's variables
        /// and the tuning equation members fetched eagerly.
        /// </summary>
        public static IList<Tuning> GetTunings(long meterId, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                // Each eager collection fetch multiplies the joined rows, so DistinctRootEntity is
                // applied to return each tuning once.
                var result =
                    session
                        .QueryOver<Tuning>()
                        .Where(x => x.Meter.Id == meterId)
                        .Fetch(x => x.Meter.Variables).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .Fetch(x => x.TuningEquationMembers).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .List();

                // Iterating the register items loads them while the session is still open, so they
                // remain usable after it closes.
                foreach (Tuning tun in result)
                {
                    foreach (var et in tun.TuningEquationMembers)
                    {
                        if (et.Variable != null)
                        {
                            foreach (var vr in et.Variable.VariableRegisterItems)
                            {

                            }

                        }
                    }
                }
                // The session closes when this using block ends. Anything not loaded by the
                // fetches or the loop above can no longer be lazily loaded, and NHibernate then
                // throws LazyInitializationException.
                return result;
            }
        }


        /// <summary>
        /// Loads the meter's modifications, then runs two more queries per modification to replace
        /// its modifier members and items. N modifications cost 1 + 2N queries.
        /// </summary>
        public static IList<Modification> GetModifications(long meterId, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                var result =
                    session
                        .QueryOver<Modification>()
                        .Where(x => x.Meter.Id == meterId)
                        .Fetch(x => x.Meter).Eager
                        .Fetch(x => x.ModificationItems).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .List();

                foreach (Modification mod in result)
                {

                    // Members are sorted by kind, and items by end date, so callers can process
                    // them in that order.
                    mod.ModificationModifierMembers = session
                        .QueryOver<ModificationModifierMember>()
                        .Where(x => x.Modification.Id == mod.Id)
                        .Fetch(x => x.Variable).Eager
                        .Fetch(x => x.Variable.VariableDefinition).Eager
                        .Fetch(x => x.Variable.VariableDefinition.VariableRegisterItems).Eager
                        .Fetch(x => x.Variable.VariableAdjustments).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .OrderBy(x => x.ModificationModifierKind).Asc
                        .List();

                    // This replaces the ModificationItems collection fetched by the first query
                    // with an EndDate-ordered list that also carries each item's data.
                    mod.ModificationItems = session
                        .QueryOver<ModificationItem>()
                        .Where(x => x.Modification.Id == mod.Id)
                        .Fetch(x => x.ModificationItemsData).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .OrderBy(x => x.EndDate).Asc
                        .List();




                }
                return result;
            }
        }

        /// <summary>
        /// Loads every bill of the meter with its items and period month, ordered by EndDate.
        /// DistinctRootEntity collapses the duplicate rows caused by the BillItems join.
        /// </summary>
        public static IList<Bill> GetBills(long meterId, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                var result =
                    session
                        .QueryOver<Bill>()
                        .Where(x => x.Meter.Id == meterId)
                        .Fetch(x => x.BillItems).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .Fetch(x => x.PeriodMonth).Eager
                        .OrderBy(x => x.EndDate).Asc
                        .List();

                return result;
            }
        }

        /// <summary>
        /// Matches bills that overlap the range, with both ends inclusive. For example, a bill from
        /// 2020-12-20 to 2021-01-19 matches a January 2021 range. No child collections are fetched.
        /// </summary>
        public static IList<Bill> GetSimpleBills(long meterId, DateTime startDate, DateTime endDate, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                var result =
                    session
                        .QueryOver<Bill>()
                        .Where(x => x.Meter.Id == meterId && x.StartDate <= endDate && x.EndDate >= startDate)
                        .OrderBy(x => x.EndDate).Asc
                        .List();

                return result;
            }
        }

        /// <summary>
        /// The period month id is matched as year*100+month, so year 2021 and month 3 select
        /// 202103.
        /// </summary>
        public static IList<Bill> GetSimpleBills(long meterId, int year, int month, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                var result =
                    session
                        .QueryOver<Bill>()
                        .Where(x => x.Meter.Id == meterId && x.PeriodMonth.Id == year * 100 + month)
                        .OrderBy(x => x.EndDate).Asc
                        .List();

                return result;
            }
        }

        /// <summary>
        /// SingleOrDefault returns null when no unit has the id.
        /// </summary>
        public static Unit GetUnit(long unitId, INHibernateDatabase database)
        {
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                return session
                        .QueryOver<Unit>()
                        .Where(x => x.Id == unitId)
                        .SingleOrDefault();
            }
        }

        /// <summary>
        /// Gathers the report's event items for the level and date range, then optionally merges
        /// modifications in as events ordered by date. Finally it removes entries that repeat the
        /// Date and Note of an earlier entry.
        /// </summary>
        public static List<EventItem> GetEventsByReportRequest(DataRequestDateRangeProjItems request, DateTime fromDate, DateTime toDate, bool ShowEvents, bool ShowModifications, INHibernateDatabase database)
        {
            List<EventItem> result = new List<EventItem>();
            using (var dbConnection = database.OpenConnection())
            using (ISession session = database.SessionFactory.OpenSession(dbConnection))
            {
                // Null when the request has no ids. Both a null and an empty list mean every item
                // of the level.
                var datacol = request.Ids?.ToList();
                if (ShowEvents)
                {


                    // Each level queries its own event subtype, and both the fromDate and toDate
                    // bounds are inclusive. Any other level leaves result empty.
                    switch (request.Level)
                    {
                        case Level.Project:
                            if (datacol == null || datacol.Count == 0)
                            {
                                result = session
                                .QueryOver<ProjectEventItem>()
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }
                            else
                            {
                                result = session
                                .QueryOver<ProjectEventItem>()
                                .WhereRestrictionOn(x => x.Project.Id).IsIn(datacol)
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }

                            break;
                        case Level.Site:
                            if (datacol == null || datacol.Count == 0)
                            {
                                result = session
                                .QueryOver<SiteEventItem>()
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }
                            else
                            {
                                result = session
                                .QueryOver<SiteEventItem>()
                                .WhereRestrictionOn(x => x.Site.Id).IsIn(datacol)
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }

                            break;
                        case Level.Area:
                            if (datacol == null || datacol.Count == 0)
                            {
                                result = session
                                .QueryOver<AreaEventItem>()
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }
                            else
                            {
                                result = session
                                .QueryOver<AreaEventItem>()
                                .WhereRestrictionOn(x => x.Area.Id).IsIn(datacol)
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }

                            break;
                        case Level.Meter:
                            if (datacol == null || datacol.Count == 0)
                            {
                                result = session
                                .QueryOver<MeterEventItem>()
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }
                            else
                            {
                                result = session
                                .QueryOver<MeterEventItem>()
                                .WhereRestrictionOn(x => x.Meter.Id).IsIn(datacol)
                                .Where(x => x.Date >= fromDate && x.Date <= toDate)
                                .OrderBy(x => x.Date).Asc
                                .List().ToList<EventItem>();
                            }

                            break;
                    }
                }

                if (ShowModifications)
                {
                    // This stays null for a level outside the four cases, and the check further
                    // down then skips the merge.
                    List<Modification> modifications = null;
                    switch (request.Level)
                    {
                        case Level.Project:
                            // At project level the modifications are filtered only by
                            // AddEventOnProject and date, never by request.Ids.
                            modifications = session
                                .QueryOver<Modification>()
                                .Where(x => x.AddEventOnProject && x.StartDate >= fromDate && x.StartDate <= toDate)
                                .OrderBy(x => x.StartDate).Asc
                                .List().ToList();

                            break;
                        case Level.Site:
                            if (datacol == null || datacol.Count == 0)
                            {
                                modifications = session
                                    .QueryOver<Modification>()
                                    .Where(x => x.AddEventOnSite && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }
                            else
                            {
                                // Site ids are resolved to area ids and then to meter ids, because
                                // modifications are linked only to a meter.
                                List<long> areaIds = session.QueryOver<Area>()
                                    .WhereRestrictionOn(x => x.Site.Id).IsIn(datacol)
                                    .List()
                                    .Select(x => x.Id)
                                    .ToList();

                                List<long> meterIds = session.QueryOver<Meter>()
                                    .WhereRestrictionOn(x => x.Area.Id).IsIn(areaIds)
                                    .List()
                                    .Select(x => x.Id)
                                    .ToList();

                                modifications = session
                                    .QueryOver<Modification>()
                                    .WhereRestrictionOn(x => x.Meter.Id).IsIn(meterIds)
                                    .Where(x => x.AddEventOnSite && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }

                            break;
                        case Level.Area:
                            if (datacol == null || datacol.Count == 0)
                            {
                                modifications = session
                                    .QueryOver<Modification>()
                                    .Where(x => x.AddEventOnArea && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }
                            else
                            {
                                // Area ids resolve directly to meter ids, which is one step
                                // shorter than at site level.
                                List<long> meterIds = session.QueryOver<Meter>()
                                    .WhereRestrictionOn(x => x.Area.Id).IsIn(datacol)
                                    .List()
                                    .Select(x => x.Id)
                                    .ToList();

                                modifications = session
                                    .QueryOver<Modification>()
                                    .WhereRestrictionOn(x => x.Meter.Id).IsIn(meterIds)
                                    .Where(x => x.AddEventOnArea && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }

                            break;
                        case Level.Meter:
                            if (datacol == null || datacol.Count == 0)
                            {
                                modifications = session
                                    .QueryOver<Modification>()
                                    .Where(x => x.AddEventOnMeter && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }
                            else
                            {
                                modifications = session
                                    .QueryOver<Modification>()
                                    .WhereRestrictionOn(x => x.Meter.Id).IsIn(datacol)
                                    .Where(x => x.AddEventOnMeter && x.StartDate >= fromDate && x.StartDate <= toDate)
                                    .OrderBy(x => x.StartDate).Asc
                                    .List().ToList();
                            }

                            break;
                    }

                    if (modifications != null && modifications.Count > 0)
                    {
                        foreach (var mod in modifications)
                        {
                            // The Level switch below replaces this instance with the
                            // level-specific subtype. For any other level the plain EventItem
                            // stays and carries no owner id.
                            EventItem newevent = new EventItem();
                            switch (request.Level)
                            {
                                case Level.Project:
                                    newevent = new ProjectEventItem();
                                    (newevent as ProjectEventItem).Project = new Project();
                                    (newevent as ProjectEventItem).Project.Id = mod.Meter.Area.Site.Project.Id;
                                    break;
                                case Level.Site:
                                    newevent = new SiteEventItem();
                                    (newevent as SiteEventItem).Site = new Site();
                                    (newevent as SiteEventItem).Site.Id = mod.Meter.Area.Site.Id;
                                    break;
                                case Level.Area:
                                    newevent = new AreaEventItem();
                                    (newevent as AreaEventItem).Area = new Area();
                                    (newevent as AreaEventItem).Area.Id = mod.Meter.Area.Id;
                                    break;
                                case Level.Meter:
                                    newevent = new MeterEventItem();
                                    (newevent as MeterEventItem).Meter = new Meter();
                                    (newevent as MeterEventItem).Meter.Id = mod.Meter.Id;
                                    break;
                            }
                           
                            // The modification's Name becomes the event Note, so the duplicate
                            // check below compares a modification's start date and name with each
                            // event's Date and Note.
                            newevent.Date = mod.StartDate;
                            newevent.Note = mod.Name;
                            newevent.Description = mod.Notes;

                            // Inserts the modification ahead of the first entry whose Date is
                            // strictly later, which keeps result ordered by date. An entry with an
                            // equal date goes after the existing ones. Example: with event dates
                            // 3, 5, 5, 9 and a modification dated 5, it lands at index 3, just
                            // before the 9.
                            int pos = -1;
                            for (var i = 0; i < result.Count; i++)
                            {
                                if (result[i].Date > mod.StartDate)
                                {
                                    pos = i;
                                    break;
                                }
                            }
                            if (pos < 0)
                            {
                                result.Add(newevent);
                            }
                            else
                            {
                                result.Insert(pos, newevent);
                            }
                        }
                    }
                }

                // Removes later entries that share both Date and Note with an earlier entry, so a
                // modification that matches an existing event appears once. shift only advances
                // when no duplicate was found, because after a Remove the same position has to be
                // scanned again. Removing inside the foreach is allowed only because the loop
                // breaks straight after the Remove.
                int shift = 0;
                while (shift < result.Count)
                {
                    // For example, the entries (5,"X"), (5,"X"), (5,"Y") lose the second (5,"X")
                    // on the first pass. Position 0 is then rescanned and finds nothing, and two
                    // entries remain.
                    bool found = false;
                    foreach (var item in result.Skip(shift + 1))
                    {
                        if (result[shift].Date == item.Date && result[shift].Note == item.Note)
                        {
                            result.Remove(item);
                            found = true;
                            break;
                        }
                    }

                    if (!found)
                    {
                        shift++;
                    }
                }

            }

            // The list is empty when both ShowEvents and ShowModifications are false, or when
            // nothing matched.
            return result;
        }

    }


}
