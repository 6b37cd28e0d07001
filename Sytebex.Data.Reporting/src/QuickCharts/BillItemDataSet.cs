/*
 * Gathers per-item bill usage and cost, together with square area, for a window of recent
 * normalized bill months under one selected level item, for a quick chart. The static GetData
 * copies a Request into a Builder and runs it. Builder.GetData first finds the meters under the
 * selected item, then the latest normalized bill month for that item. It then runs three queries
 * over those meters, grouped at the level EnumHelpers.PreviousLevel gives for Level: the items
 * themselves, their normalized area and their normalized bill items. These results are joined by
 * item Id, and each query opens and disposes its own connection from Database.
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
    public class BillItemDataSet
    {
        /// <summary>
        /// Holds the request settings; they must all be set before GetData is called, as every
        /// query reads them.
        /// </summary>
        public class Builder
        {
            /// <summary>
            /// Each private query opens and disposes a separate connection from this.
            /// </summary>
            public IDatabase Database { get; set; }

            public IRepository Repository { get; set; }

            public Level Level { get; set; }

            public long Id { get; set; }

            public NormalizationMethod NormalizationMethod { get; set; }

            /// <summary>
            /// Length of the month window ending at the latest normalized bill month; see GetData
            /// for how the first month is derived.
            /// </summary>
            public int PeriodMonthCount { get; set; }

            public ScenarioType ScenarioType { get; set; }
            
            public TouType TouType { get; set; }

            /// <summary>
            /// Only the meter lookup uses this filter, and a null value is passed through to it
            /// unchanged.
            /// </summary>
            public UtilityBaseType? UtilityBaseType { get; set; }

            /// <summary>
            /// Returns HasData false with empty Rows when no meters match or no normalized bill
            /// month exists; otherwise one row per item of the previous level that has meters in
            /// the list.
            /// </summary>
            public BillItemDataResponse GetData()
            {
                // The meter Ids found here limit the level-item, area and bill-item queries that
                // follow.
                List<long> meterIds = QueryMeters().Select(x => x.Id).ToList();

                if (meterIds.Count == 0)
                {
                    return new BillItemDataResponse
                    {
                        HasData = false
                    };
                }

                // Null also covers a query row whose max month id is 0; see QueryMaxPeriodMonth.
                PeriodMonth maxPeriodMonthId = QueryMaxPeriodMonth();

                if (maxPeriodMonthId == null)
                {
                    return new BillItemDataResponse
                    {
                        HasData = false
                    };
                }

                // With PeriodMonthCount 12 this is maxPeriodMonthId.Add(-11), the first month of
                // the window; a count of 0 gives Add(1).
                PeriodMonth periodMonthId1 = maxPeriodMonthId.Add(-PeriodMonthCount + 1);
                PeriodMonth periodMonthId2 = maxPeriodMonthId;
                var levelItems = QueryLevelItems(meterIds);
                var areas = QuerySquareArea(periodMonthId1, periodMonthId2, meterIds);
                var billItems = QueryBillItems(periodMonthId1, periodMonthId2, meterIds);
                // Single throws unless exactly one Project is stored.
                var projectSettings = Repository.FindAll<Project>().Single().ProjectSettings;

                // The group joins with DefaultIfEmpty act as left outer joins, so an item with no
                // area or bill row still appears, filled from a newly constructed row. If several
                // area or bill rows share an Id, one output row is made for each combination.
                var rows = from levelItem in levelItems
                           join a in areas on levelItem.Id equals a.Id into areasGroup
                           join bi in billItems on levelItem.Id equals bi.Id into billItemsGroup
                           from a in areasGroup.DefaultIfEmpty(new NormalizedAreaQuery.Row())
                           from bi1 in billItemsGroup.DefaultIfEmpty(new NormalizedBillItemQuery.Row())
                           select new Row
                           {
                               Id = levelItem.Id,
                               Name = levelItem.Name,
                               OnPeakUsage = bi1.OnPeakUsage,
                               OnPeakCost = bi1.OnPeakCost,
                               OffPeakUsage = bi1.OffPeakUsage,
                               OffPeakCost = bi1.OffPeakCost,
                               PartPeakUsage = bi1.PartPeakUsage,
                               PartPeakCost = bi1.PartPeakCost,
                               SuperOffPeakUsage = bi1.SuperOffPeakUsage,
                               SuperOffPeakCost = bi1.SuperOffPeakCost,
                               SuperOnPeakUsage = bi1.SuperOnPeakUsage,
                               SuperOnPeakCost = bi1.SuperOnPeakCost,
                               SumMaxUsage = bi1.SumMaxUsage,
                               SumMaxCost = bi1.SumMaxCost,
                               SquareArea = a.SquareArea
                           };

                return new BillItemDataResponse
                {
					HasData = true,
                    Rows = rows.ToList(),
                    ProjectSettings = projectSettings
                };
            }

            /// <summary>
            /// Finds meter-level items under the selected Level and Id, filtered by
            /// UtilityBaseType.
            /// </summary>
            private IList<LevelItemRow> QueryMeters()
            {
                Query query = new LevelItemQuery
                {
                    Level = Level.Meter,
                    LevelFilter = { Level = Level, Ids = { Id } },
                    UtilityFilter = { UtilityBaseType = UtilityBaseType }
                };

                using (IDbConnection con = Database.OpenConnection())
                {
                    return con.Query<LevelItemRow>(query.BuildSql()).ToList();
                }
            }

            /// <summary>
            /// Reads only the max month for the selected item under the chosen normalization
            /// method; the min in the same row is ignored.
            /// </summary>
            private PeriodMonth QueryMaxPeriodMonth()
            {
                Query query = new MinMaxNormalizedBillPeriodMonthQuery
                {
                    NormalizationMethod = NormalizationMethod,
                    Level = Level,
                    LevelFilter = { Level = Level, Ids = { Id } },
                };

                using (IDbConnection con = Database.OpenConnection())
                {
                    var row = con.Query<MinMaxNormalizedBillPeriodMonthQuery.Row>(query.BuildSql()).FirstOrDefault();

                    // A missing row and a max month id of 0 are both treated as no data.
                    if (row == null || row.MaxPeriodMonthId == 0)
                    {
                        return null;
                    }

                    return ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
                }
            }

            /// <summary>
            /// Area per item at the previous level, limited to the given meters and the month
            /// range.
            /// </summary>
            private IList<NormalizedAreaQuery.Row> QuerySquareArea(PeriodMonth period1, PeriodMonth period2, IList<long> meterIds)
            {
                Query query = new NormalizedAreaQuery
                {
                    Level = EnumHelpers.PreviousLevel(Level),
                    NormalizationMethod = NormalizationMethod,
                    PeriodMonthFilter = { PeriodMonth1 = period1, PeriodMonth2 = period2 },
                    LevelFilter = { Level = Level.Meter, Ids = meterIds }
                };

                using (IDbConnection con = Database.OpenConnection())
                {
                    return con.Query<NormalizedAreaQuery.Row>(query.BuildSql()).ToList();
                }
            }
            
            /// <summary>
            /// Supplies the Id and Name of each item at the previous level, restricted to the given
            /// meters; these drive the join's outer side.
            /// </summary>
            private IList<LevelItemRow> QueryLevelItems(IList<long> meterIds)
            {
                Query query = new LevelItemQuery
                {
                    Level = EnumHelpers.PreviousLevel(Level),
                    LevelFilter = { Level = Level.Meter, Ids = meterIds }
                };

                using (IDbConnection con = Database.OpenConnection())
                {
                    return con.Query<LevelItemRow>(query.BuildSql()).ToList();
                }
            }

            /// <summary>
            /// Bill items per item at the previous level, filtered by scenario, time-of-use type,
            /// normalization method, month range and meters.
            /// </summary>
            private IList<NormalizedBillItemQuery.Row> QueryBillItems(PeriodMonth period1, PeriodMonth period2, IList<long> meterIds)
            {
                Query query = new NormalizedBillItemQuery
                {
                    Level = EnumHelpers.PreviousLevel(Level),
                    NormalizationMethod = NormalizationMethod,
                    ScenarioType = ScenarioType,
                    PeriodMonthFilter = { PeriodMonth1 = period1, PeriodMonth2 = period2 },
                    LevelFilter = { Level = Level.Meter, Ids = meterIds },
                    TouType = TouType
                };

                using (IDbConnection con = Database.OpenConnection())
                {
                    return con.Query<NormalizedBillItemQuery.Row>(query.BuildSql()).ToList();
                }
            }
        }

        /// <summary>
        /// Entry point that copies each Request setting onto a Builder, then runs it with the given
        /// database and repository.
        /// </summary>
        public static BillItemDataResponse GetData(
            Request request,
            IDatabase database,
            IRepository repository)
        {
            var engine = new Builder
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

            return engine.GetData();
        }

        /// <summary>
        /// Holds the same settings as the Builder properties of the same names.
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

        public class BillItemDataResponse : DataResponse
        {
            /// <summary>
            /// Rows starts as an empty list, so responses with HasData false still carry a non-null
            /// Rows.
            /// </summary>
            public BillItemDataResponse()
            {
                Rows = new List<Row>();
            }

            public IList<Row> Rows { get; set; }
        }

        /// <summary>
        /// One chart row per item; usage values are double and cost values are decimal, per
        /// time-of-use band plus the sum-max pair.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }

            public string Name { get; set; }

            public double SquareArea { get; set; }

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
        }
    }
}
