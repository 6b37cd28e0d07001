/*
 * Builds a WHERE fragment that limits the column named by Alias to the selected scenario types.
 * Each type is converted by EnumHelpers.ScenarioTypeToSql, and the result is inserted as is, with
 * no quoting added.
 */
using System.Collections.Generic;
using System.Linq;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Filters
{
    public class ScenarioTypeFilter : Filter
    {
        public ScenarioTypeFilter()
        {
            this.ScenarioTypes = new List<ScenarioType>();
        }

        public string Alias { get; set; }

        public IList<ScenarioType> ScenarioTypes { get; set; }


        public override string ComposeWhereClause()
        {
            // One type gives "Alias = value", several give "Alias IN (v1,v2)", and an empty list
            // gives "". On the single-type branch, the Join just yields that one converted value.
            if (ScenarioTypes.Count == 1)
            {
                string whereClause = "{scenarioType} = {scenarioTypes}";

                string scenarioTypes = string.Join(",", ScenarioTypes.Select(EnumHelpers.ScenarioTypeToSql));
                return whereClause.Replace("{scenarioTypes}", scenarioTypes)
                                  .Replace("{scenarioType}", Alias);
            }
            else if (ScenarioTypes.Count > 1)
            {
                string whereClause = "{scenarioType} IN ({scenarioTypes})";

                string scenarioTypes = string.Join(",", ScenarioTypes.Select(EnumHelpers.ScenarioTypeToSql));
                return whereClause.Replace("{scenarioTypes}", scenarioTypes)
                                  .Replace("{scenarioType}", Alias);
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
