/*
 * Builds a quick-chart summary of area and cost per item, over a trailing window of period months
 * that ends at the latest month with normalized bill data. The static GetData copies the request
 * into a private Builder. The Builder first finds the meters under the requested item and then the
 * latest bill month. It then loads level items, normalized areas and normalized bills for those
 * meters and left-joins the three sets by item Id. If there are no meters or no bill month, the
 * call ends early with HasData false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Repository;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Queries.LevelItemQuery;

namespace Sytebex.Data.Reporting.QuickCharts
{
    public class BillData
    {
        /// <summary>
        /// Level and Id name the item to report on, PeriodMonthCount sets how many period months
        /// the window spans, and a null UtilityBaseType is handed unchanged to the meter filter.
        /// </summary>
        public class Request
        {
            public Level Level { get; set; }
            public long Id { get; set; }
            public NormalizationMethod NormalizationMethod { get; set; }
            public int PeriodMonthCount { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public UtilityBaseType? UtilityBaseType { get; set; }
        }

        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public double SquareArea { get; set; }
            public decimal TotalCost { get; set; }
        }

        public class BillDataResponse : DataResponse
        {
            public BillDataResponse()
            {
                Rows = new List<Row>();
            }

            public IList<Row> Rows { get; set; }
        }

        /// <summary>
        /// Keeps no state of its own, so each call builds a fresh Builder and separate calls do not
        /// affect each other.
        /// </summary>
        public static BillDataResponse GetData(Request request, IDatabase database, IRepository repository)
        {
            var builder = new Builder
            {
                Database = database,
	            Repository = repository,
                Level = request.Level,
                Id = request.Id,
                NormalizationMethod = request.NormalizationMethod,
                PeriodMonthCount = request.PeriodMonthCount,
                ScenarioType = request.ScenarioType,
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
            public int PeriodMonthCount { get; set; }
            public ScenarioType ScenarioType { get; set; }
            public UtilityBaseType? UtilityBaseType { get; set; }

            /// <summary>
            /// The order matters because the meter ids and the window bounds feed every later
            /// query; each of these two steps returns an empty response as soon as it finds
            /// nothing.
            /// </summary>
            public BillDataResponse GetData()
            {
                var meterIds = QueryMeters().Select(x => x.Id).ToList();
                // Without meters, every later query would filter on an empty id list, so the call
                // stops here.
                if (meterIds.Count == 0) return new BillDataResponse { HasData = false };

                var period2 = QueryMaxPeriodMonth();
                if (period2 == null) { return new BillDataResponse { HasData = false }; }

                // Both ends of the window are included: with PeriodMonthCount 12, period2 is moved
                // by -11, which gives twelve period months from period1 through period2.
                var period1 = period2.Add(-PeriodMonthCount + 1);

                // Level items, areas and bills are all fetched at Level.PreviousLevel() and
                // filtered by the same meter ids, so their Id values refer to the same items and
                // can be joined below.
                var meterLevelItems = QueryLevelItems(meterIds);
                var squareAreas = QuerySquareArea(period1, period2, meterIds);
                var bills = QueryBills(period1, period2, meterIds);

                // Single throws unless exactly one Project exists, so a missing or duplicated
                // project fails the request instead of returning HasData false.
                var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;

                // Each group join followed by DefaultIfEmpty acts as a left join, so an item with
                // no area or bill rows still appears and takes its values from a freshly
                // constructed query row; an item matching several area or bill rows appears once
                // per area and bill pairing.
                var rows = from levelItem in meterLevelItems
                           join area in squareAreas on levelItem.Id equals area.Id
                           into areasGroup
                           join bill in bills on levelItem.Id equals bill.Id
                           into billsGroup
                           from area in areasGroup.DefaultIfEmpty(new NormalizedAreaQuery.Row())
                           from bill in billsGroup.DefaultIfEmpty(new NormalizedBillQuery.Row())
                           select 
                               new Row
                               {
                                   Id = levelItem.Id,
                                   Name = levelItem.Name,
                                   TotalCost = bill.TotalCost,
                                   SquareArea = area.SquareArea
                                   
                               }
                    ;

                return new BillDataResponse
                {
                    HasData = true,
                    Rows = rows.ToList(),
					ProjectSettings = projectSettings
                };
            }

            /// <summary>
            /// Returns the meters below the requested item, limited to the requested utility base
            /// type.
            /// </summary>
            private IList<LevelItemRow> QueryMeters()
            {
                var query = new LevelItemQuery
                {
                    Level = Level.Meter,
                    LevelFilter =
                    {
                        Level = Level,
                        Ids = {Id}
                    },
                    UtilityFilter =
                    {
                        UtilityBaseType = UtilityBaseType
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    // ToList runs inside the using block, so all rows are read before the
                    // connection is disposed.
                    return connection.Query<LevelItemRow>(query.BuildSql()).ToList();
                }
            }

            private PeriodMonth QueryMaxPeriodMonth()
            {
                var query = new MinMaxNormalizedBillPeriodMonthQuery
                {
                    NormalizationMethod = NormalizationMethod,
                    Level = Level,
                    LevelFilter =
                    {
                        Level = Level,
                        Ids = {Id}
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    var result = connection.Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(query.BuildSql()).FirstOrDefault();
                    // A missing result row and a MaxPeriodMonthId of 0 both count as no bill data,
                    // which makes GetData return HasData false.
                    return result == null || result.MaxPeriodMonthId == 0 ? null : ModelHelpers.NewPeriodMonth(result.MaxPeriodMonthId);
                }
            }

            private IList<NormalizedAreaQuery.Row> QuerySquareArea(PeriodMonth period1, PeriodMonth period2, IList<long> meterIds)
            {
                var query = new NormalizedAreaQuery
                {
                    Level = Level.PreviousLevel(),
                    NormalizationMethod = NormalizationMethod,
                    PeriodMonthFilter =
                    {
                        PeriodMonth1 = period1,
                        PeriodMonth2 = period2
                    },
                    LevelFilter =
                    {
                        Level = Level.Meter,
                        Ids = meterIds
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    return connection.Query<NormalizedAreaQuery.Row>(query.BuildSql()).ToList();
                }
            }

            private IList<LevelItemRow> QueryLevelItems(IList<long> meterIds)
            {
                var query = new LevelItemQuery
                {
                    Level = Level.PreviousLevel(),
                    LevelFilter = 
                    {
                        Level = Level.Meter,
                        Ids = meterIds
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    return connection.Query<LevelItemRow>(query.BuildSql()).ToList();
                }
            }

            /// <summary>
            /// Unlike the area query, this one also filters by ScenarioType, so bill totals follow
            /// the requested scenario while areas do not.
            /// </summary>
            private IList<NormalizedBillQuery.Row> QueryBills(PeriodMonth period1, PeriodMonth period2, IList<long> meterIds)
            {
                var query = new NormalizedBillQuery
                {
                    Level = Level.PreviousLevel(),
                    NormalizationMethod = NormalizationMethod,
                    ScenarioType = ScenarioType,
                    LevelFilter =
                    {
                        Level = Level.Meter,
                        Ids = meterIds
                    },
                    PeriodMonthFilter =
                    {
                        PeriodMonth1 = period1,
                        PeriodMonth2 = period2
                    }
                };

                using (var connection = Database.OpenConnection())
                {
                    return connection.Query<NormalizedBillQuery.Row>(query.BuildSql()).ToList();
                }
            }
        }
    }
}
