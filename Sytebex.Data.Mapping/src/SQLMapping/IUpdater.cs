/*
 * Contract for updating an entity over a connection given through a write-only property.
 */
using System;
using System.Data;

namespace Sytebex.Data.SQLMapping
{
	public interface IUpdater
	{
		IDbConnection Connection { set; }
		int Update(Object entity);
	}
}
