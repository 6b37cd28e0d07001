/*
 * Runs a raw SQL string on the connection as a non-query command and ignores the affected-row
 * count.
 */
using System.Data;

namespace Sytebex.Data.Infrastructure
{
    public static class DbConnectionExtensions
    {
        public static void ExecuteSql(this IDbConnection connection, string sql)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            command.ExecuteNonQuery();
        }
    }
}
