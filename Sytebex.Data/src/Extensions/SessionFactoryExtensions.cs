using System.Data;
using System.Data.Common;
using NHibernate;

namespace Sytebex
{
    /// <summary>
    /// The code opens sessions on the IDbConnection that OpenConnection hands back; NHibernate 5 takes a
    /// DbConnection, which every ADO.NET connection is.
    /// </summary>
    public static class SessionFactoryExtensions
    {
        public static ISession OpenSession(this ISessionFactory sessionFactory, IDbConnection connection)
        {
            return sessionFactory.OpenSession((DbConnection)connection);
        }

        public static IStatelessSession OpenStatelessSession(this ISessionFactory sessionFactory, IDbConnection connection)
        {
            return sessionFactory.OpenStatelessSession((DbConnection)connection);
        }
    }
}
