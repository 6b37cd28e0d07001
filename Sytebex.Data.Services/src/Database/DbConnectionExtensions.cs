/*
 * Runs one SQL text through a short-lived command, either discarding the result or returning the
 * first column of the first row.
 */
using System.Data;

namespace Sytebex.Data.Database
{
	public static class DbConnectionExtensions
	{
		public static void ExecuteSql(this IDbConnection connection, string sql)
		{
			using (var comm = connection.CreateCommand())
			{
				comm.CommandText = sql;
				comm.ExecuteNonQuery();
			}
		}

		public static object ExecuteScalarQuery(this IDbConnection connection, string sql)
		{
			using (var comm = connection.CreateCommand())
			{
				comm.CommandText = sql;
				return comm.ExecuteScalar();
			}
		}
	}
}
