/*
 * Builds the meter configuration report query, which returns one row per meter with its area,
 * site, project, utility, the consumption and demand units chosen for the meter, the utility's
 * default units, and the time-of-use flags. The constructor registers a level filter and a utility
 * filter in the inherited Filters collection. BuildSql composes the where clause from those
 * filters and splices it into a static SQL template. Rows come back ordered by meter id and are
 * meant to be read into FlatConfigRow, whose property names match the column aliases.
 */
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries.FlatConfigQuery
{
    /// <summary>
    /// One row per meter, with its hierarchy, utility, and units and TOU flags for consumption and
    /// demand.
    /// </summary>
    internal class FlatConfigQuery : Query
    {
        public Level Level { get; set; }
        /// <summary>
        /// Only the constructor can set this, so callers configure the instance it registered in
        /// Filters rather than swapping in another.
        /// </summary>
        public LevelFilter LevelFilter { get; private set; }
        public UtilityFilter UtilityFilter { get; set; }

        public FlatConfigQuery()
        {
            LevelFilter = new LevelFilter() { Alias = "{level}.Id" };
            // Filters only affect the query once they are in the inherited Filters collection,
            // which ComposeWhereClause reads.
            Filters.Add(LevelFilter);

            // "u" is the template's alias for the meter's Utility row, so this filter restricts
            // results by the meter's utility id.
            UtilityFilter = new UtilityFilter { Alias = "u.Id" };
            Filters.Add(UtilityFilter);
        }

        public override string BuildSql()
        {
            // The template has no where clause of its own, so false is passed here.
            // NormalizedBillItemQuery, which appends to an existing where, passes true instead.
            var where = ComposeWhereClause(false);
            // The "where" keyword is added only for a non-empty clause, so with no filter values
            // the query returns every meter that survives the joins. Replace returns a new string,
            // so the static template stays unexpanded for later calls.
            return _sqlTemplate
                .Replace("{where}", string.IsNullOrEmpty(where) ? "" : "where " + where);
        }

        /// <summary>
        /// The INNER JOINs to Unit after each LEFT JOIN drop meters that lack either TOU type row
        /// or a default unit row. In effect, every meter returned has all four.
        /// </summary>
        private static readonly string _sqlTemplate = @"
        select distinct
            m.Id
            , m.Name as MeterName
            , m.AccountNumber as AccountNumber
            , m.IsReverse as IsReverse
            , a.Name as AreaName
            , a.Id as AreaId
            , s.Name as SiteName
            , s.Id as SiteId
            , p.Name as ProjectName
            , u.Id as UtilityId
            , u.UtilityBaseType as UtilityBaseType
            , u.Code as UtilityCode
            , u.Name as UtilityName
            , un1.Id as ConsumptionUnitId
            , un1.Name as ConsumptionUnit
            , un1.Multiplier as ConsumptionUnitMultiplier
            , un1.DisplayFormat as ConsumptionUnitDisplayFormat
            , un2.Id as DemandUnitId
            , un2.Name as DemandUnit
            , un2.Multiplier as DemandUnitMultiplier
            , un2.DisplayFormat as DemandUnitDisplayFormat
            , un3.Id as DefaultConsumptionUnitId
            , un3.Name as DefaultConsumptionUnit
            , un3.Multiplier as DefaultConsumptionUnitMultiplier
            , un3.DisplayFormat as DefaultConsumptionUnitDisplayFormat
            , un4.Id as DefaultDemandUnitId
            , un4.Name as DefaultDemandUnit
            , un4.Multiplier as DefaultDemandUnitMultiplier
            , un4.DisplayFormat as DefaultDemandUnitDisplayFormat
            , mtt1.HasOnPeak as ConsumptionHasOnPeak
            , mtt1.HasOffPeak as ConsumptionHasOffPeak
            , mtt1.HasPartPeak as ConsumptionHasPartPeak
            , mtt1.HasSuperOffPeak as ConsumptionHasSuperOfPeak
            , mtt1.HasSuperOnPeak as ConsumptionHasSuperOnPeak
            , mtt1.HasDetailedCost as ConsumptionHasDetsiledCost
            , mtt2.HasOnPeak as DemandHasOnPeak
            , mtt2.HasOffPeak as DemandHasOffPeak
            , mtt2.HasPartPeak as DemandHasPartPeak
            , mtt2.HasSuperOffPeak as DemandHasSuperOfPeak
            , mtt2.HasSuperOnPeak as DemandHasSuperOnPeak
            , mtt2.HasDetailedCost as DemandHasDetsiledCost
            , m.MaxDeltaTDemand
            , m.DegreeDaysCalculationMethod
            from 
            Meter m
            INNER JOIN Area a on a.Id = m.Area_Id
            INNER JOIN Site s on s.Id = a.Site_Id
            INNER JOIN Project p on p.Id = s.Project_Id
            INNER JOIN Utility u on u.Id = m.Utility_Id
            LEFT JOIN MeterTouType mtt1 on mtt1.Meter_Id = m.Id and mtt1.TouType = 1
            INNER JOIN Unit un1 on mtt1.Unit_Id = un1.Id
            LEFT JOIN MeterTouType mtt2 on mtt2.Meter_Id = m.Id and mtt2.TouType = 2
            INNER JOIN Unit un2 on mtt2.Unit_Id = un2.Id
            LEFT  JOIN UtilityTouType utt1 on utt1.Utility_Id = u.Id and utt1.TouType = 1 
            INNER JOIN Unit un3 on utt1.DefaultUnit_Unit_Id = un3.Id
            LEFT  JOIN UtilityTouType utt2 on utt2.Utility_Id = u.Id and utt2.TouType = 2 
            INNER JOIN Unit un4 on utt2.DefaultUnit_Unit_Id = un4.Id
            {where}
        order by
             m.Id
        ";
    }

    /// <summary>
    /// The SuperOffPeak and DetailedCost properties are spelled "SuperOfPeak" and "Detsiled"; the
    /// SQL aliases use the same spelling, so mapping by name fills them from those columns.
    /// </summary>
    public class FlatConfigRow
    {
        /// <summary>
        /// This is m.Id, the meter's id, and it is the column the results are sorted by.
        /// </summary>
        public long Id { get; set; }
        public string MeterName { get; set; }
        public string AccountNumber { get; set; }
        public bool IsReverse { get; set; }
        public string AreaName { get; set; }
        public long AreaId { get; set; }
        public string SiteName { get; set; }
        public long SiteId { get; set; }
        public string ProjectName { get; set; }
        public long UtilityId { get; set; }
        /// <summary>
        /// Holds the raw integer from Utility.UtilityBaseType with no enum conversion.
        /// </summary>
        public int UtilityBaseType { get; set; }
        public string UtilityCode { get; set; }
        public string UtilityName { get; set; }
        /// <summary>
        /// The un1 and un2 columns come from the meter's own MeterTouType rows, type 1 for
        /// consumption and type 2 for demand.
        /// </summary>
        public string ConsumptionUnit { get; set; }
        public string DemandUnit { get; set; }
        public long ConsumptionUnitId { get; set; }
        public long DemandUnitId { get; set; }
        public double ConsumptionUnitMultiplier { get; set; }
        public double DemandUnitMultiplier { get; set; }
        public string ConsumptionUnitDisplayFormat { get; set; }
        public string DemandUnitDisplayFormat { get; set; }
        /// <summary>
        /// The Default columns come from the utility's UtilityTouType rows and its
        /// DefaultUnit_Unit_Id, so they can differ from the meter's units above.
        /// </summary>
        public string DefaultConsumptionUnit { get; set; }
        public string DefaultDemandUnit { get; set; }
        public long DefaultConsumptionUnitId { get; set; }
        public long DefaultDemandUnitId { get; set; }
        public double DefaultConsumptionUnitMultiplier { get; set; }
        public double DefaultDemandUnitMultiplier { get; set; }
        public string DefaultConsumptionUnitDisplayFormat { get; set; }
        public string DefaultDemandUnitDisplayFormat { get; set; }
        /// <summary>
        /// The Consumption flags come from the meter's TouType 1 row, and the Demand flags come
        /// from its TouType 2 row.
        /// </summary>
        public bool ConsumptionHasOnPeak { get; set; }
        public bool ConsumptionHasOffPeak { get; set; }
        public bool ConsumptionHasPartPeak { get; set; }
        /// <summary>
        /// The misspelling matches the SQL alias ConsumptionHasSuperOfPeak, so name-based mapping
        /// still fills it. Renaming only one side would leave the property at false.
        /// </summary>
        public bool ConsumptionHasSuperOfPeak { get; set; }
        public bool ConsumptionHasSuperOnPeak { get; set; }
        public bool ConsumptionHasDetsiledCost { get; set; }
        public bool DemandHasOnPeak { get; set; }
        public bool DemandHasOffPeak { get; set; }
        public bool DemandHasPartPeak { get; set; }
        public bool DemandHasSuperOfPeak { get; set; }
        public bool DemandHasSuperOnPeak { get; set; }
        public bool DemandHasDetsiledCost { get; set; }
        /// <summary>
        /// This is nullable, so a NULL MaxDeltaTDemand in the database stays null here instead of
        /// becoming false.
        /// </summary>
        public bool? MaxDeltaTDemand { get; set; }
        /// <summary>
        /// The column arrives as a stored value and is read into the DDCalculationMethod enum, so
        /// its values must match that enum's members.
        /// </summary>
        public DDCalculationMethod DegreeDaysCalculationMethod { get; set; }
    }
}
