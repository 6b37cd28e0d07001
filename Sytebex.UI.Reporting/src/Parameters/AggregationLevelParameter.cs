/*
 * Report parameter that carries one single-choice aggregation level. The constructor sets only
 * Name, so AggregationLevel stays null until a caller assigns a choice.
 */
using System;

using Sytebex.Data.Model;
using Sytebex.UI.Reporting.Infrastructure;

namespace Sytebex.UI.Reporting.Parameters
{
    [Serializable]
    public class AggregationLevelParameter : AbstractReportParameter
    {
        public AggregationLevelParameter()
            : base()
        {
            Name = "AggregationLevelParameter";
        }

        public SingleChoice<Level> AggregationLevel { get; set; }
    }
}
