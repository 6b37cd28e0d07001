/*
 * Base type for report filters. Each filter turns its own settings into a SQL WHERE fragment.
 */
namespace Sytebex.Data.Reporting.Filters
{
    public abstract class Filter
    {
        public abstract string ComposeWhereClause();
    }
}
