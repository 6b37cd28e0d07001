/*
 * Disposable holder that exposes an NHibernate ISessionFactory for opening sessions.
 */
using System;

using NHibernate;

namespace Sytebex.Data.Database {
	public interface INHibernate: IDisposable	{
		ISessionFactory SessionFactory { get; }
	}
}
