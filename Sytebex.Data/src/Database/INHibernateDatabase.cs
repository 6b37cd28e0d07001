// Written from its users (ExecutionContext, IRepository, IDataLoader, the services, jobs and reports): a database opened through NHibernate.
namespace Sytebex.Data.Database {
	/// <summary>
	/// Connections come from OpenConnection, and sessions are opened on them from SessionFactory.
	/// </summary>
	public interface INHibernateDatabase: IDatabase, INHibernate {
	}
}
