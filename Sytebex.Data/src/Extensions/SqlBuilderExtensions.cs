/*
 * Runs a SqlBuilder's Sql text as a non-query on an already open connection and returns the
 * affected row count; no parameters are attached.
 */
using Sytebex.Data.Helpers;
using System.Data;

namespace Sytebex.Data.Extensions
{
    public static class SqlBuilderExtensions
    {
        public static int ExecuteNonQuery(this SqlBuilder sql, IDbConnection connection)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql.Sql;

            return command.ExecuteNonQuery();
        }
    }
}
