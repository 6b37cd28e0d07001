/*
 * Builds a WHERE fragment that matches a level's Id column against the chosen Ids. One Id uses
 * "=", several use IN, and none gives an empty string.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Reporting.Filters
{
    public class LevelFilter : Filter
    {
        /// <summary>
        /// The default Alias holds the same "{level}" token that LevelAlias names, so the table
        /// part of the column is filled in from Level when the clause is composed.
        /// </summary>
        public LevelFilter()
        {
            this.Ids = new List<long>();
            this.Alias = "{level}.Id";
            this.LevelAlias = "{level}";
        }

        public string Alias { get; set; }

        public Level Level { get; set; }

        public IList<long> Ids { get; set; }

        public string LevelAlias { get; set; }

        public override string ComposeWhereClause()
        {
            if (Ids.Count == 0)
            {
                return string.Empty;
            }
            else if (Ids.Count == 1)
            {
                // Alias must be substituted first so that its "{level}" token can then be replaced
                // by EnumHelpers.LevelToSql(Level). With Ids {5} and the defaults, this gives
                // "<level sql>.Id = 5".
                return "{alias} = {Id}".Replace("{alias}", Alias)
                                       .Replace(this.LevelAlias, EnumHelpers.LevelToSql(Level))
                                       .Replace("{Id}", Ids.First().ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                return "{alias} IN ({IdList})".Replace("{alias}", Alias)
                                              .Replace(this.LevelAlias, EnumHelpers.LevelToSql(Level))
                                              .Replace("{IdList}", string.Join(",", Ids.Select(x => x.ToString(CultureInfo.InvariantCulture))));
            }
        }
    }
}
