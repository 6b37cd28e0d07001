/*
 * Builds yearly totals of normalized bills per level entity, year, item TouType, utility and
 * scenario, together with bill count, average total cost and the item's reporting unit. The year
 * is a fiscal year when the year filter has a starting month above 1. Bills are joined to their
 * items, and each item type's default unit comes from the utility's UtilityTouType row. The
 * constructor keeps four filters in properties and in Filters. BuildSql may swap the total-cost
 * column for user-defined requests, fills in the where clause, level and method, and then inserts
 * the year expression.
 */
using System;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public class NormalizedBillQuery4 : Query
    {
        /// <summary>
        /// Bill-level costs are summed over the joined item rows. As a result, a bill counts in the
        /// group of each TouType it has items for, and BillCount counts those joined rows. The
        /// inner join on UtilityTouType drops items whose TouType has no entry for the meter's
        /// utility.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select
              {level}.Id
              , {level}.Name
              , {fyear} as Year
              , nbi.TouType
              , ut.Id UtilityId
              , ut.Name UtilityName
              , nb.ScenarioType
              , sum(nb.CreditCost) CreditCost
              , sum(nb.MiscCost) MiscCost
              , sum(nb.TaxCost) TaxCost
              , sum(nb.TotalCost) TotalCost
              , count(nb.Id) BillCount
              , avg(nb.TotalCost) AverageCost
              , sum(nbi.SumMaxUsage) SumMaxUsage
              , utt.DefaultUnit_Unit_Id ReportingUnitId
              , u.Name UnitName   
        from 
             NormalizedBill nb
             inner join Meter m on m.Id = nb.Meter_Id
             inner join Area a on a.Id = m.Area_Id
             inner join Site s on s.Id = a.Site_Id
             inner join Project p on p.Id = s.Project_Id
             inner join PeriodMonth pm on pm.Id = nb.PeriodMonth_Id
             inner join Utility ut on ut.Id = m.Utility_Id
             inner join NormalizedBillItem nbi on nbi.NormalizedBill_Id=nb.Id
             inner join UtilityTouType utt on (utt.Utility_Id = ut.Id and utt.TouType = nbi.TouType)
             inner join Unit u on (utt.DefaultUnit_Unit_Id = u.Id)
        where
             nb.NormalizationMethod = {normalizationMethod}
             {where}
        group by
              {level}.Id
              , {fyear}
              , nbi.TouType 
              , ut.Id
              , nb.ScenarioType
        order by
              {level}.Id
              , Year
              , nbi.TouType
              , ut.Id
              , nb.ScenarioType";

        public Level Level { get; set; }
        public NormalizationMethod NormalizationMethod { get; set; }
        public YearFilter YearFilter { get; set; }
        public MeterFilter MeterFilter { get; set; }
        public ScenarioTypeFilter ScenarioTypeFilter { get; set; }
        /// <summary>
        /// Only derived classes can replace this property, so other callers set the types on the
        /// instance the constructor added to Filters.
        /// </summary>
        public TouTypeFilter TouTypeFilter { get; protected set; }

        public NormalizedBillQuery4()
        {
            YearFilter = new YearFilter
            {
                Alias = "nb.PeriodMonth_Id",
            };
            Filters.Add(YearFilter);

            ScenarioTypeFilter = new ScenarioTypeFilter
            {
                Alias = "nb.ScenarioType",
            };
            Filters.Add(ScenarioTypeFilter);

            MeterFilter = new MeterFilter
            {
                Alias = "nb.Meter_Id",
            };
            Filters.Add(MeterFilter);

            TouTypeFilter = new TouTypeFilter
            {
                Alias = "nbi.TouType"
            };

            Filters.Add(TouTypeFilter);
        }

        public override string BuildSql()
        {
            var sql = _sqlTemplate;

            // Only "TotalCost)" is swapped, and that hits both aggregates: "sum(nb.TotalCost)" and
            // "avg(nb.TotalCost)" both read TotalCost2, while credit, misc and tax cost stay on
            // their plain columns. As in NormalizedBillQuery3, the single filter entry is switched
            // to Calculated before the where clause is built, and it stays that way.
            if (ScenarioTypeFilter.ScenarioTypes.Count == 1 &&  ScenarioTypeFilter.ScenarioTypes[0] ==  ScenarioType.UserDefined)
            {
                sql = sql.Replace("TotalCost)", "TotalCost2)");

                ScenarioTypeFilter.ScenarioTypes[0] = ScenarioType.Calculated;
            }

            // This is filled in before {level}, so level placeholders in the filter text are
            // resolved too.
            sql = sql.Replace("{where}", ComposeWhereClause(true));
            sql = sql.Replace("{level}", EnumHelpers.LevelToSql(Level));
            sql = sql.Replace("{normalizationMethod}", EnumHelpers.NormalizationMethodToSql(NormalizationMethod));
            // Fiscal year label for a starting month above 1. For StartingMonth 7, June 2020 is
            // year 2020 and July 2020 is year 2021. The group by repeats this expression and the
            // order by uses the alias Year, which the database must accept.
            string fyear = YearFilter.StartingMonth > 1 ? string.Format("CASE WHEN pm.Month < {0} THEN pm.Year ELSE pm.Year + 1 END", YearFilter.StartingMonth) : "pm.Year";
            // Both {fyear} places, in the select and in the group by, get the same text, which
            // keeps each group and its output Year in step.
            sql = sql.Replace("{fyear}", fyear);
            
            return sql;
        }

        /// <summary>
        /// Columns map to properties by name. Unlike in NormalizedBillQuery3, SumMaxUsage is a
        /// decimal here and TouType is a long.
        /// </summary>
        public class Row
        {
            public long Id { get; set; }
            public string Name { get; set; }
            public long TouType { get; set; }
            public long UtilityId { get; set; }
            public string UtilityName { get; set; }
            public int Year { get; set; }
            public int ScenarioType { get; set; }
            public decimal MiscCost { get; set; }
            public decimal TaxCost { get; set; }
            public decimal CreditCost { get; set; }
            public decimal TotalCost { get; set; }
            public int BillCount { get; set; }
            public decimal AverageCost { get; set; }
            public decimal SumMaxUsage { get; set; }
            public long ReportingUnitId {get; set; }
            public string UnitName { get; set; }
        }
    }
}
