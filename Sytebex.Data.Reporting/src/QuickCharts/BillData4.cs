/*
 * Builds time-of-use cost and usage rows for a chart. The static GetData hands the request to a
 * private Builder, which finds the meters below the requested level item. The Builder then reads
 * normalized bills restricted to one TOU type, for those meters and the chosen years and
 * scenarios. Each bill is mapped to a Row, with its reporting unit attached from a dictionary of
 * all units. Each query opens and disposes its own connection, and when no meter matches the
 * response has HasData false and the bill query never runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.LevelItemQuery;
using Sytebex.Data.Repository;
using BillRow = Sytebex.Data.Reporting.Queries.NormalizedBillQuery4.Row;

namespace Sytebex.Data.Reporting.QuickCharts
{
    /// <summary>
    /// Data 4 = TOU Data
    /// </summary>
    public class BillData4
    {
        /// <summary>
        /// Copies every request field, including the single TouType, into a new Builder and returns
        /// that Builder's result.
        /// </summary>
        public static BillData4Response GetData(Request request, IDatabase database, IRepository repository)
        {
            return new Builder()
            {
                Database = database,
                Repository = repository,
                Level = request.Level,
                Id = request.Id,
                NormalizationMethod = request.NormalizationMethod,
                Years = request.Years,
                ScenarioTypes = request.ScenarioTypes,
                TouType = request.TouType,
                UtilityBaseType = request.UtilityBaseType
            }.GetData();
        }

        private class Builder
        {
            public IDatabase Database { get; set; }
            public IRepository Repository { get; set; }
            public Level Level { get; set; }
            public long Id { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            public IList<int> Years { get; set; }
            public IList<ScenarioType> ScenarioTypes { get; set; }
            public TouType TouType { get; set; }
            public UtilityBaseType? UtilityBaseType { get; set; }

            public BillData4Response GetData()
            {
                // Single throws unless exactly one Project exists; its StartingMonth is handed to
                // the bill year filter.
                var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;
                var meters = QueryMeters().Select(x => x.Id).ToList();
                // Returning here skips both the bill query and the unit lookup; Rows remains the
                // empty list from the constructor and ProjectSettings stays unset.
                if (meters.Count == 0)
                    return new BillData4Response {HasData = false};

                var bills = QueryBills(Years, projectSettings.StartingMonth, meters, ScenarioTypes);
                // All units are loaded and keyed by Id once, so each row resolves its reporting
                // unit with a dictionary lookup instead of a separate query.
                var units = Repository.FindAll<Unit>().ToDictionary(x => x.Id);
                // This projection is deferred and runs when ToList is called on the return line.
                // ScenarioType is cast to the enum. A ReportingUnitId of zero or less leaves
                // ReportingUnit null, while 7, for example, takes units[7]. A positive Id that is
                // missing from the dictionary throws KeyNotFoundException.
                var query = bills.Select(bill => new Row
                {
                    Id = bill.Id,
                    Name = bill.Name,
                    TouType = bill.TouType,
                    UtilityId = bill.UtilityId,
                    UtilityName = bill.UtilityName,
                    Year = bill.Year,
                    ScenarioType = (ScenarioType) bill.ScenarioType,
                    TotalCost = bill.TotalCost,
                    AverageCost = bill.AverageCost,
                    SumMaxUsage = bill.SumMaxUsage,
                    BillCount = bill.BillCount,
                    ReportingUnitId = bill.ReportingUnitId,
                    ReportingUnit = bill.ReportingUnitId > 0 ? units[bill.ReportingUnitId] : null,
                    UnitName = bill.UnitName
                });
                return new BillData4Response {HasData = true, Rows = query.ToList(), ProjectSettings = projectSettings};
            }

            private IEnumerable<LevelItemRow> QueryMeters()
            {
                // Lists meter-level items under the item with the requested Level and Id, passing
                // the optional utility base type as a filter; the caller keeps only their Ids.
                var query = new LevelItemQuery
                {
                    Level = Level.Meter,
                    LevelFilter = {Level = Level, Ids = {Id}},
                    UtilityFilter = {UtilityBaseType = UtilityBaseType}
                };

                // ToList reads all rows while the connection is open, because the using block
                // disposes it as soon as the method returns.
                using (var connection = Database.OpenConnection())
                    return connection.Query<LevelItemRow>(query.BuildSql()).ToList();
            }

            private IEnumerable<BillRow> QueryBills(IList<int> years, int startingMonth, IList<long> meterIds,
                IList<ScenarioType> scenarioTypes)
            {
                // The TOU filter holds only the Builder's one TouType, so each call covers a
                // single TOU type; the year filter also needs the project's starting month.
                var query = new NormalizedBillQuery4
                {
                    Level = Level,
                    NormalizationMethod = NormalizationMethod,
                    ScenarioTypeFilter = { ScenarioTypes = scenarioTypes },
                    MeterFilter = { Ids = meterIds },
                    YearFilter = { Years = years, StartingMonth = startingMonth },
                    TouTypeFilter = { TouTypes = { TouType } }
                };

                using (var connection = Database.OpenConnection())
                    return connection.Query<BillRow>(query.BuildSql()).ToList();
            }
        }

        /// <summary>
        /// The constructor fills Rows with an empty list, so on the no-data path Rows is empty
        /// rather than null.
        /// </summary>
        public class BillData4Response : DataResponse
        {
            public BillData4Response()
            {
                Rows = new List<Row>();
            }

            public IList<Row> Rows { get; set; }
        }

        public class Request
        {
            public Level Level { get; set; }
            public long Id { get; set; }

            public UtilityBaseType? UtilityBaseType { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            public IList<int> Years { get; set; }
            public IList<ScenarioType> ScenarioTypes { get; set; }
            public TouType TouType { get; set; }
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }

            /// <summary>
            /// This TouType is a long copied straight from the bill row, unlike the TouType enum in
            /// Request.
            /// </summary>
            public long TouType { get; set; }

            public long UtilityId { get; set; }

            public string UtilityName { get; set; }
            public int Year { get; set; }
            public ScenarioType ScenarioType { get; set; }

            public decimal TotalCost { get; set; }
            public decimal AverageCost { get; set; }
            public decimal SumMaxUsage { get; set; }

            public int BillCount { get; set; }

            /// <summary>
            /// A value of zero or less means no reporting unit, and ReportingUnit is then left null
            /// by the Builder.
            /// </summary>
            public long ReportingUnitId { get; set; }
            public Unit ReportingUnit { get; set; }
            public string UnitName { get; set; }
        }
    }
}
