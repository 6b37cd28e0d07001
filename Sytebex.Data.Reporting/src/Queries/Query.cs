/*
 * Base for the report queries: subclasses add filters in their constructors and use
 * ComposeWhereClause to turn them into one condition string.
 */
using System.Collections.Generic;
using System.Linq;
using Sytebex.Data.Reporting.Filters;

namespace Sytebex.Data.Reporting.Queries
{
    public abstract class Query
    {
        #region Public Methods

        public abstract string BuildSql();

        #endregion

        #region Constructors

        protected Query()
        {
            Filters = new List<Filter>();
        }

        #endregion

        #region Protected Properties and Methods

        protected IList<Filter> Filters { get; set; }

        protected string ComposeWhereClause(bool insertAnd)
        {
            // Empty clauses are dropped; clauses "x" and "" with insertAnd give "AND x", and
            // all-empty gives an empty string with no AND.
            var filters = string.Join(" AND ", Filters.Select(x => x.ComposeWhereClause()).Where(x => x != ""));
            return filters != ""
                ? _whereClauseTemplate
                    .Replace("{where}", filters)
                    .Replace("{and}", insertAnd ? "AND " : "")
                : string.Empty;
        }

        private static readonly string _whereClauseTemplate = "{and}{where}";
        #endregion
    }
}
