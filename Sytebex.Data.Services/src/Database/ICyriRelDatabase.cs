namespace Sytebex.Data.Database
{
	/// <summary>
	/// A project database: NHibernate sessions and connections together with the repository and
	/// service objects that callers reach through it.
	/// </summary>
	public interface ICyriRelDatabase : INHibernateDatabase, IDataServices
	{
	}
}
