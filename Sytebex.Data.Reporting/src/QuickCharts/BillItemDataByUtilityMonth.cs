/*
 * Loads normalized bill item totals for one item at the chosen level, split by utility and month,
 * over a window of PeriodMonthCount months that ends at the latest normalized bill month. The
 * static GetData copies a Request into a new Builder. The Builder's GetData finds the latest month
 * first, then queries the window's rows, then attaches Unit objects and the single Project's
 * settings. Each query opens its own connection and disposes it before returning. With no billed
 * month or no rows in the window, the response has HasData false and an empty Rows list.
 */
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Repository;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Sytebex.Data.Reporting.QuickCharts
{
    /// <summary>
    /// Same data as BillItemDataByUtility, but grouped by utility and by month, with Year and Month
    /// on each row.
    /// </summary>
    public class BillItemDataByUtilityMonth
    {
        /// <summary>
        /// Carries the same filters as Builder; the static GetData copies each one across
        /// unchanged.
        /// </summary>
        public class Request
        {
            public Level Level { get; set; }
            public long Id { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            /// <summary>
            /// Counts months inclusively up to the latest month, so a value of 1 gives Add(0) and a
            /// window of that single month.
            /// </summary>
            public int PeriodMonthCount { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public TouType TouType { get; set; }
            /// <summary>
            /// Passed as is to the UtilityFilter of the bill item query.
            /// </summary>
            public UtilityBaseType? UtilityBaseType { get; set; }
        }

        /// <summary>
        /// Database and Repository must be set before GetData, since both queries open connections
        /// from Database and the unit and project lookups use Repository.
        /// </summary>
        public class Builder
        {
            public IDatabase Database { get; set; }
            public IRepository Repository { get; set; }
            public Level Level { get; set; }
            public long Id { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            public int PeriodMonthCount { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public TouType TouType { get; set; }
            public UtilityBaseType? UtilityBaseType { get; set; }

            /// <summary>
            /// The latest month has to be found first, because the start of the window is derived
            /// from it.
            /// </summary>
            public BillItemDataByUtilityMonthResponse GetData()
            {
                // Anchored to the latest normalized bill month for the item. Null means there are
                // no bills, and the response has HasData false.
                var period2 = QueryMaxPeriodMonth();
                if (period2 == null)
                    return new BillItemDataByUtilityMonthResponse { HasData = false };

                // Inclusive window: with PeriodMonthCount 12 and period2 at month 12 of a year,
                // period1 is month 1 of that year.
                var period1 = period2.Add(-PeriodMonthCount + 1);
                // Both months go into the query's PeriodMonthFilter as its two ends.
                var result = QueryBillItems(period1, period2);
                // No rows in the window is reported the same way as no billed months.
                if (result == null || result.Count() == 0)
                    return new BillItemDataByUtilityMonthResponse { HasData = false };

                // A ReportingUnitId above zero that is not among the loaded units throws
                // KeyNotFoundException during ToList.
                var units = Repository.FindAll<Unit>().ToDictionary(x => x.Id);
                // The Select is deferred and runs only at ToList below, after the Project lookup.
                // A Project count other than one therefore throws before any unit lookup is made.
                var rows = result.Select(x => new Row {
                    Id = x.Id,
                    Name = x.Name,
                    OnPeakUsage = x.OnPeakUsage,
                    OnPeakCost = x.OnPeakCost,
                    OffPeakUsage = x.OffPeakUsage,
                    OffPeakCost = x.OffPeakCost,
                    PartPeakUsage = x.PartPeakUsage,
                    PartPeakCost = x.PartPeakCost,
                    SuperOffPeakUsage = x.SuperOffPeakUsage,
                    SuperOffPeakCost = x.SuperOffPeakCost,
                    SuperOnPeakUsage = x.SuperOnPeakUsage,
                    SuperOnPeakCost = x.SuperOnPeakCost,
                    SumMaxUsage = x.SumMaxUsage,
                    SumMaxCost = x.SumMaxCost,
                    UtilityId = x.UtilityId,
                    UtilityName = x.UtilityName,
                    TouType = x.TouType,
                    Year = x.Year,
                    Month = x.Month,
                    ReportingUnitId = x.ReportingUnitId,
                    ReportingUnit = x.ReportingUnitId > 0 ? units[x.ReportingUnitId] : null
                });

                // Single throws unless exactly one Project exists.
                var project = Repository.FindAll<Project>().Single();

                // Unlike the by-utility response, Period1 and Period2 are left unset here; each
                // row carries its own Year and Month instead.
                return new BillItemDataByUtilityMonthResponse
                {
                    HasData = true,
                    Rows = rows.ToList(),
                    ProjectSettings = project.ProjectSettings
                };
            }

            /// <summary>
            /// Returns null when no row comes back or MaxPeriodMonthId is zero.
            /// </summary>
            private PeriodMonth QueryMaxPeriodMonth()
            {
                // Filters on this one Id at the given level and on the normalization method. Only
                // MaxPeriodMonthId is read from the result.
                var query = new MinMaxNormalizedBillPeriodMonthQuery
                {
                    NormalizationMethod = NormalizationMethod,
                    Level = Level,
                    LevelFilter = {
                        Level = Level,
                        Ids = {Id}
                    }
                };

                // FirstOrDefault reads the row inside the using block, so the connection is closed
                // only after the value is in hand.
                using (var connection = Database.OpenConnection())
                {
                    var row = SqlMapper
                        .Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(connection, query.BuildSql())
                        .FirstOrDefault();

                    // A zero id is treated the same as no row, so GetData reports no data.
                    if (row == null || row.MaxPeriodMonthId == 0)
                        return null;

                    return ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
                }
            }

            /// <summary>
            /// Materialized inside the using block so the connection can be disposed before the
            /// rows are read.
            /// </summary>
            private IEnumerable<NormalizedBillItemQueryByUtilityMonth.Row> QueryBillItems(PeriodMonth period1, PeriodMonth period2)
            {
                // Filters on the level Id, normalization method, scenario, the inclusive month
                // range, the utility base type and a single TOU type.
                var query = new NormalizedBillItemQueryByUtilityMonth()
                {
                    Level = Level,
                    NormalizationMethod = NormalizationMethod,
                    ScenarioType = ScenarioType,
                    PeriodMonthFilter =
                    {
                        PeriodMonth1 = period1,
                        PeriodMonth2 = period2
                    },
                    LevelFilter =
                    {
                        Level = Level,
                        Ids = {Id}
                    },
                    UtilityFilter =
                    {
                        UtilityBaseType = UtilityBaseType
                    },
                    TouTypeFilter =
                    {
                        TouTypes = {TouType}
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    return SqlMapper.Query<NormalizedBillItemQueryByUtilityMonth.Row>(connection, query.BuildSql())
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Builds a fresh Builder from the request, so no state is shared across calls.
        /// </summary>
        public static BillItemDataByUtilityMonthResponse GetData(Request request, IDatabase database, IRepository repository)
        {
            var builder = new Builder()
            {
                Database = database,
                Repository = repository,
                Level = request.Level,
                Id = request.Id,
                NormalizationMethod = request.NormalizationMethod,
                PeriodMonthCount = request.PeriodMonthCount,
                ScenarioType = request.ScenarioType,
                TouType = request.TouType,
                UtilityBaseType = request.UtilityBaseType
            };

            return builder.GetData();
        }


        /// <summary>
        /// Successful responses carry Rows and ProjectSettings. On the HasData false paths,
        /// ProjectSettings is left unset.
        /// </summary>
        public class BillItemDataByUtilityMonthResponse : DataResponse
        {
            public BillItemDataByUtilityMonthResponse()
            {
                // Rows starts as an empty list, so the HasData false responses still hand callers
                // a non-null list.
                Rows = new List<Row>();
            }
            public IList<Row> Rows { get; set; }
        }

        /// <summary>
        /// One row for each item, utility and month as returned by the query. Every field except
        /// ReportingUnit is copied from the query row.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public long UtilityId { get; set; }
            public string UtilityName { get; set; }
            /// <summary>
            /// Each TOU period has a usage held as double and a cost held as decimal.
            /// </summary>
            public double OnPeakUsage { get; set; }
            public decimal OnPeakCost { get; set; }
            public double OffPeakUsage { get; set; }
            public decimal OffPeakCost { get; set; }
            public double PartPeakUsage { get; set; }
            public decimal PartPeakCost { get; set; }
            public double SuperOffPeakUsage { get; set; }
            public decimal SuperOffPeakCost { get; set; }
            public double SuperOnPeakUsage { get; set; }
            public decimal SuperOnPeakCost { get; set; }
            public double SumMaxUsage { get; set; }
            public decimal SumMaxCost { get; set; }

            /// <summary>
            /// Held as a long copied from the query row, not as the TouType enum used in Request.
            /// </summary>
            public long TouType { get; set; }
            /// <summary>
            /// Zero or below means there is no reporting unit, and ReportingUnit stays null.
            /// </summary>
            public long ReportingUnitId { get; set; }
            public Unit ReportingUnit { get; set; }
            /// <summary>
            /// Each row carries its own Year and Month, since the response gives no overall period.
            /// </summary>
            public int Year { get; set; }
            public int Month { get; set; }
        }
    }
}
