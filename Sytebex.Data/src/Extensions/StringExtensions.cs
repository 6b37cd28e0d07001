/*
 * Wraps text in single quotes and doubles the quotes inside, so it's becomes 'it''s'.
 */
namespace Sytebex.Data.Extensions
{
    public static class StringExtensions
    {
        public static string AddSingleQuotes(this string sql) 
        {
            return "'" + sql.Replace("'", "''") + "'";
        }
    }
}
