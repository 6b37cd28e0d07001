/*
 * Builds the data for a quick chart of normalized bill items grouped by utility, for one entity at
 * a given level over a trailing window of months. The static GetData copies a Request into a
 * Builder. The Builder's GetData first asks the database for the latest normalized period month
 * for that entity and derives the window start from it. It then queries bill items in that window,
 * filtered by scenario, utility base type and TouType. Each result row is copied into a Row, with
 * its reporting unit resolved from all units loaded through the repository, and returned with the
 * single project's settings and the period bounds; when no period or no items are found, a
 * response with HasData false is returned instead.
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
    public class BillItemDataByUtility
    {
        /// <summary>
        /// Carries the chart parameters; each field matches a Builder property of the same name and
        /// is copied across by the static GetData.
        /// </summary>
        public class Request
        {
            public Level Level { get; set; }
            public long Id { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            public int PeriodMonthCount { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public TouType TouType { get; set; }
            public UtilityBaseType? UtilityBaseType { get; set; }
        }

        /// <summary>
        /// Holds the database, repository and filter values; all of them must be set before GetData
        /// is called, since the queries read them directly.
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

            public BillItemDataByUtilityResponse GetData()
            {
                // A null period means no normalized bills exist for the entity, so there is
                // nothing to chart and no further queries run.
                var period2 = QueryMaxPeriodMonth();
                if (period2 == null)
                    return new BillItemDataByUtilityResponse {HasData = false};

                // The window ends at the latest month and reaches back PeriodMonthCount months
                // counting both ends: a count of 12 adds -11 to period2.
                var period1 = period2.Add(-PeriodMonthCount + 1);
                var result = QueryBillItems(period1, period2);
                // A period can exist while the scenario, utility base type or TouType filters
                // still match no items, which also yields an empty response.
                if (result == null || result.Count() == 0)
                    return new BillItemDataByUtilityResponse { HasData = false };

                // Units are keyed by Id so each row's reporting unit can be looked up;
                // ToDictionary throws if two units share an Id.
                var units = Repository.FindAll<Unit>().ToDictionary(x => x.Id);
                // Select is lazy, so the unit lookups run only when ToList is called below; a
                // ReportingUnitId above zero with no matching unit throws KeyNotFoundException,
                // while zero or less leaves ReportingUnit null.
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
                    ReportingUnitId = x.ReportingUnitId,
                    ReportingUnit = x.ReportingUnitId > 0 ? units[x.ReportingUnitId] : null
                });

                // Single throws unless the repository holds exactly one Project, whose settings
                // are returned with the data.
                var project = Repository.FindAll<Project>().Single();

                return new BillItemDataByUtilityResponse
                {
                    HasData = true,
                    Rows = rows.ToList(),
                    ProjectSettings = project.ProjectSettings,
                    Period1 = period1,
                    Period2 = period2
                };
            }

            /// <summary>
            /// Returns the latest period month with normalized bill data for Id at Level, or null
            /// when the query yields no row or a zero id; the minimum the query also returns is not
            /// used.
            /// </summary>
            private PeriodMonth QueryMaxPeriodMonth()
            {
                var query = new MinMaxNormalizedBillPeriodMonthQuery
                {
                    NormalizationMethod = NormalizationMethod,
                    Level = Level,
                    LevelFilter = {
                        Level = Level,
                        Ids = {Id}
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    var row = SqlMapper
                        .Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(connection, query.BuildSql())
                        .FirstOrDefault();

                    if (row == null || row.MaxPeriodMonthId == 0)
                        return null;

                    return ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
                }
            }


            /// <summary>
            /// Loads bill item rows grouped by utility for the window period1 to period2,
            /// restricted to Id at Level, the scenario, the optional utility base type and the
            /// single TouType.
            /// </summary>
            private IEnumerable<NormalizedBillItemGroupByUtiliyQuery.Row> QueryBillItems(
                PeriodMonth period1, PeriodMonth period2)
            {
                var query = new NormalizedBillItemGroupByUtiliyQuery()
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
                    // ToList reads every row before the using block disposes the connection.
                    return SqlMapper.Query<NormalizedBillItemGroupByUtiliyQuery.Row>(connection, query.BuildSql())
                        .ToList();
                }
            }
        }

        /// <summary>
        /// Entry point: copies each request field into a Builder and runs it.
        /// </summary>
        public static BillItemDataByUtilityResponse GetData(Request request, IDatabase database, IRepository repository)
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
        /// The constructor sets Rows to an empty list, so responses with HasData false still expose
        /// a non-null collection.
        /// </summary>
        public class BillItemDataByUtilityResponse : DataResponse
        {
            public BillItemDataByUtilityResponse()
            {
                Rows = new List<Row>();
            }
            public IList<Row> Rows { get; set; }
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public long UtilityId { get; set; }
            public string UtilityName { get; set; }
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

            public long TouType { get; set; }
            public long ReportingUnitId { get; set; }
            /// <summary>
            /// Filled only when ReportingUnitId is above zero; otherwise null.
            /// </summary>
            public Unit ReportingUnit { get; set; }
        }
    }
}
