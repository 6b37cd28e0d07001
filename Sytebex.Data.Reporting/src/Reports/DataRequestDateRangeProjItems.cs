/*
 * Extends DataRequestDateRange with the Level and Ids to report, per-id separation, a TouPeriod,
 * cross-utility-type unit combining and a sort order. It holds no logic of its own.
 */
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using System.Collections.Generic;

namespace Sytebex.Data.Reporting.Reports
{
    public class DataRequestDateRangeProjItems : DataRequestDateRange
    {
        public Level Level { get; set; }
        public IList<long> Ids { get; set; }
        public bool SeparateById { get; set; }
        public TouPeriod TouPeriod { get; set; }
        public bool CombineCommonUnitsAcrossUtilityTypes { get; set; }
        public ReportSortOrder ReportSortOrder { get; set; }
    }
}
