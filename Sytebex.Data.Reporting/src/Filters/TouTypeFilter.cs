/*
 * Builds a WHERE fragment that limits the column named by Alias to the selected TOU types, each
 * converted by EnumHelpers.TouTypeToSql.
 */
using System.Collections.Generic;
using System.Linq;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Filters
{
    public class TouTypeFilter : Filter
    {
        public TouTypeFilter()
        {
            this.TouTypes = new List<TouType>();
        }

        public string Alias { get; set; }

        public IList<TouType> TouTypes { get; set; }

        public override string ComposeWhereClause()
        {
            // One type gives "Alias = value", two or more give "Alias IN (v1,v2)", and none gives
            // "", which callers treat as no restriction.
            if (TouTypes.Count == 1)
            {
                string whereClause = "{touType} = {touTypes}";

                string touTypes = string.Join(",", TouTypes.Select(EnumHelpers.TouTypeToSql));
                return whereClause.Replace("{touTypes}", touTypes)
                                  .Replace("{touType}", Alias);
            }
            else if (TouTypes.Count > 1)
            {
                string whereClause = "{touType} IN ({touTypes})";

                string touTypes = string.Join(",", TouTypes.Select(EnumHelpers.TouTypeToSql));
                return whereClause.Replace("{touTypes}", touTypes)
                                  .Replace("{touType}", Alias);
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
