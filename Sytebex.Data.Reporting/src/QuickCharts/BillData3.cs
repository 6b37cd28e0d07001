/*
 * Builds the rows for a monthly usage chart. The request is copied into a private Builder, which
 * first finds the meters under the chosen level item. It then reads normalized bills for those
 * meters and turns each bill into a Row keyed by period month. Each query opens its own connection
 * and lists all results before that connection is disposed. When no meter matches, the response
 * reports no data and the bill query never runs.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.LevelItemQuery;
using Sytebex.Data.Repository;
using BillRow = Sytebex.Data.Reporting.Queries.NormalizedBillQuery3.Row;

namespace Sytebex.Data.Reporting.QuickCharts
{
    /// <summary>
    /// Data 3 = Data with period_month
    /// </summary>
    public class BillData3
    {
        /// <summary>
        /// Every request field is passed to the Builder unchanged, so the Builder's GetData sees
        /// exactly the caller's filters.
        /// </summary>
        public static BillData3Response GetData(Request request, IDatabase database, IRepository repository)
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
            public UtilityBaseType? UtilityBaseType { get; set; }

            public BillData3Response GetData()
            {
                // Single throws unless exactly one Project exists; its settings supply the
                // starting month that the bill year filter needs.
                var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;

                var meters = QueryMeters().Select(x => x.Id).ToList();
                // Returning here skips the bill query; Rows stays the empty list set by the
                // response constructor and ProjectSettings stays unset.
                if (meters.Count == 0)
                    return new BillData3Response {HasData = false};

                var query = QueryBills(Years, projectSettings.StartingMonth, meters, ScenarioTypes);
                // This projection is deferred and runs once when ToList is called on the return
                // line. Each bill's Year and Month become one PeriodMonth, and its SumMaxUsage
                // becomes the row's TotalUsage.
                var rows = query.Select(bill => new Row
                {
                    Id = bill.Id,
                    Name = bill.Name,
                    PeriodMonth = ModelHelpers.NewPeriodMonth(bill.Year, bill.Month),
                    ScenarioType = (ScenarioType) bill.ScenarioType,
                    TotalUsage = bill.SumMaxUsage
                });
                return new BillData3Response {HasData = true, Rows = rows.ToList(), ProjectSettings = projectSettings};
            }

            private IEnumerable<LevelItemRow> QueryMeters()
            {
                // Lists meter-level items that fall under the item with the requested Level and
                // Id, passing the optional utility base type as a filter; the caller keeps only
                // their Ids.
                var query = new LevelItemQuery
                {
                    Level = Level.Meter,
                    LevelFilter = {Level = Level, Ids = {Id}},
                    UtilityFilter = {UtilityBaseType = UtilityBaseType}
                };

                // ToList runs the query while the connection is still open, before the using block
                // disposes it.
                using (var connection = Database.OpenConnection())
                    return connection.Query<LevelItemRow>(query.BuildSql()).ToList();
            }

            private IEnumerable<BillRow> QueryBills(IList<int> years, int startingMonth, IList<long> meterIds,
                IList<ScenarioType> scenarioTypes)
            {
                // Level and NormalizationMethod come from the Builder, while the filters come from
                // the arguments, so the caller decides years, meters and scenarios.
                var query = new NormalizedBillQuery3
                {
                    Level = Level,
                    NormalizationMethod = NormalizationMethod,
                    ScenarioTypeFilter = { ScenarioTypes = scenarioTypes },
                    MeterFilter = { Ids = meterIds },
                    YearFilter = { Years = years, StartingMonth = startingMonth }
                };

                using (var connection = Database.OpenConnection())
                    return connection.Query<BillRow>(query.BuildSql()).ToList();
            }
        }

        /// <summary>
        /// The constructor fills Rows with an empty list, so a no-data response has empty Rows
        /// rather than null.
        /// </summary>
        public class BillData3Response : DataResponse
        {
            public BillData3Response()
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
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public PeriodMonth PeriodMonth { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public double TotalUsage { get; set; }
        }
    }
}
