/*
 * Loads data into a given INHibernateDatabase through one Load call.
 */
using Sytebex.Data.Database;

namespace Sytebex.Data.Services {
	public interface IDataLoader {
		void Load(INHibernateDatabase database);
	}
}
