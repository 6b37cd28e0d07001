/*
 * A disposable database abstraction whose one operation yields an IDbConnection.
 */
using System;
using System.Data;

namespace Sytebex.Data.Database {
	public interface IDatabase: IDisposable {
		IDbConnection OpenConnection();
	}
}
