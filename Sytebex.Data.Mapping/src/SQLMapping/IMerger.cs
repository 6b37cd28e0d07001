/*
 * Contract for inserting or updating an entity over an assigned connection.
 */
using System.Data;
using System.Linq.Expressions;

namespace Sytebex.Data.SQLMapping
{
	public interface IMerger
	{
		IDbConnection Connection { set; }
		int InsertOrUpdate(object entity);
	}
}
