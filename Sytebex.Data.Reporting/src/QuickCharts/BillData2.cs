/*
 * Builds quick-chart bill totals per item, period month and scenario across a set of years.
 * GetData loads the single project's settings and finds the meters under the requested item. It
 * then queries normalized bills for those meters, years and scenario types and maps each returned
 * row to a Row. The project's StartingMonth goes to the bill query's year filter together with the
 * years. Each query opens its own connection and reads all of its rows before that connection is
 * disposed.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.LevelItemQuery;

namespace Sytebex.Data.Reporting.QuickCharts
{
    public class BillData2
    {
        /// <summary>
        /// Years and ScenarioTypes go straight into the bill query filters, and Level is used both
        /// to find the meters under Id and as the level of the bill query.
        /// </summary>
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
            public decimal TotalCost { get; set; }
        }

        public class BillData2Response : DataResponse
        {
            public BillData2Response()
            {
                Rows = new List<Row>();
            }

            public IList<Row> Rows { get; set; }
        }

        public static BillData2Response GetData(Request request, IDatabase database, IRepository repository)
        {
            var builder = new Builder
            {
                Database = database,
                Repository = repository,
                Level = request.Level,
                Id = request.Id,
                NormalizationMethod = request.NormalizationMethod,
                Years = request.Years,
                ScenarioTypes = request.ScenarioTypes,
                UtilityBaseType = request.UtilityBaseType
            };

            return builder.GetData();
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

            public BillData2Response GetData()
            {
                // This is loaded before the meter check because StartingMonth is needed for the
                // year filter; Single throws unless exactly one Project exists, even when no
                // meters would be found.
                var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;

                var meterIds = QueryMeters().Select(x => x.Id).ToList();
                // Only an empty meter list sets HasData false; meters without matching bills still
                // give HasData true and no rows.
                if (meterIds.Count == 0) return new BillData2Response { HasData = false };

                // Bills are queried at the requested Level itself rather than at PreviousLevel as
                // in BillData, so each row's Id and Name come from the bill query with no separate
                // level item lookup.
                var bills = QueryBills(Years, projectSettings.StartingMonth, meterIds, ScenarioTypes);
                // Each bill row becomes exactly one Row, with its Year and Month combined into a
                // PeriodMonth and its raw ScenarioType value cast to the enum.
                var rows = bills.Select(bill =>
                    new Row
                    {
                        Id = bill.Id,
                        Name = bill.Name,
                        PeriodMonth = ModelHelpers.NewPeriodMonth(bill.Year, bill.Month),
                        ScenarioType = (ScenarioType) bill.ScenarioType,
                        TotalCost = bill.TotalCost
                    }
                    );

                return new BillData2Response
                {
                    HasData = true,
                    Rows = rows.ToList(),
                    ProjectSettings = projectSettings
                };
            }

            private IEnumerable<LevelItemRow> QueryMeters()
            {
                var query = new LevelItemQuery
                {
                    Level = Level.Meter,
                    LevelFilter =
                    {
                        Level = Level,
                        Ids = { Id }
                    },
                    UtilityFilter =
                    {
                        UtilityBaseType = UtilityBaseType
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    return connection.Query<LevelItemRow>(query.BuildSql()).ToList();
                }
            }

            private IEnumerable<NormalizedBillQuery2.Row> QueryBills(IList<int> years, int startingMonth, IList<long> meterIds, IList<ScenarioType> scenarioTypes)
            {
                var query = new NormalizedBillQuery2
                {
                    Level = Level,
                    NormalizationMethod = NormalizationMethod,
                    ScenarioTypeFilter =
                    {
                        ScenarioTypes = scenarioTypes
                    },
                    MeterFilter =
                    {
                        Ids = meterIds
                    },
                    YearFilter =
                    {
                        Years = years,
                        StartingMonth = startingMonth
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    // ToList runs inside the using block, so all rows are read while the
                    // connection is still open.
                    return connection.Query<NormalizedBillQuery2.Row>(query.BuildSql()).ToList();
                }
            }
        }
    }
}
