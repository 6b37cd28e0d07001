/*
 * Bundles a raw IDbConnection with an INHibernateDatabase so a job can receive both through one
 * read-only object set in the constructor.
 */
using System.Data;
using Sytebex.Data.Database;

namespace Sytebex.Data.Jobs
{
    public class ExecutionContext
    {
        public ExecutionContext(IDbConnection connection, INHibernateDatabase database)
        {
            Connection = connection;
            Database = database;
        }

        public INHibernateDatabase Database { get; }
        public IDbConnection Connection { get; }
    }
}
