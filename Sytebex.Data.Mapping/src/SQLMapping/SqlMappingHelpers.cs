/*
 * Extension methods on IDbCommand that create a parameter with a given name and DbType.
 * AddParameter also appends the parameter to the command and returns it, so callers can set its
 * Value later.
 */
using System.Data;

namespace Sytebex.Data.SQLMapping
{
    public static class SqlMappingHelpers
    {

        public static IDbDataParameter CreateParameter(this IDbCommand command, string name, DbType dbType)
        {
            var parameter = command.CreateParameter();
            parameter.DbType = dbType;
            parameter.ParameterName = name;
            return parameter;
        }

        public static IDbDataParameter AddParameter(this IDbCommand command, string name, DbType dbType)
        {
            var parameter = command.CreateParameter(name, dbType);
            command.Parameters.Add(parameter);
            return parameter;
        }
    }
}
