/*
 * Saves, loads, queries and deletes NHibernate-mapped entities, opening a fresh connection and
 * session from the injected database for every call and disposing both before returning. Returned
 * objects outlive their session, so anything lazily mapped must be loaded before the method
 * returns. Writes run in a transaction begun on that same connection and commit only after the
 * session flushes.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using NHibernate;
using NHibernate.Criterion;

namespace Sytebex.Data.Repository
{
	public class Repository : IRepository
	{
		private readonly Database.INHibernateDatabase _database;

		public Repository(Database.INHibernateDatabase database)
		{
			_database = database;
		}

		public Database.INHibernateDatabase database { get { return _database; } }

		public void Save(object item)
		{
			using (var connection = _database.OpenConnection())
			using (var transaction = connection.BeginTransaction())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				// SaveOrUpdate lets NHibernate choose insert or update from the entity's
				// identifier; if anything throws before Commit, the transaction is disposed
				// uncommitted.
				session.SaveOrUpdate(item);
				// As in Delete, the flush sends the change before the connection's transaction
				// commits.
				session.Flush();
				transaction.Commit();
			}
		}

		public T Find<T>(object id) where T : class
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				// Get returns null when no row has this id.
				var item = session.Get<T>(id);
				session.GetSessionImplementation().PersistenceContext.Unproxy(item);
				return item;
			}
		}

		public object Find(Type entityType, object id)
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				var item = session.Get(entityType, id);
				session.GetSessionImplementation().PersistenceContext.Unproxy(item);
				return item;
			}
		}

		public IList<T> Find<T>(Expression<Func<T, bool>> query) where T : class
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				// List runs the query at once, so the results exist before the session is
				// disposed.
				var results = session.QueryOver<T>().Where(query).List();
				return results;
			}
		}

		public IList<T> Find<T>(Expression<Func<T, bool>> query, Expression<Func<T, object>> orderBy) where T : class
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				// Results come back sorted ascending on orderBy.
				var results = session.QueryOver<T>().Where(query).OrderBy(orderBy).Asc.List();
				return results;
			}
		}

		public IList<T> FindAll<T>() where T : class
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				var results = session.QueryOver<T>().List();
				return results;
			}
		}

		public IList<T> FindAll<T>(Expression<Func<T, object>> orderBy) where T : class
		{
			using (var connection = _database.OpenConnection())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				var results = session.QueryOver<T>().OrderBy(orderBy).Asc.List();
				return results;
			}
		}

		public void Delete(object item)
		{
			using (var connection = _database.OpenConnection())
			using (var transaction = connection.BeginTransaction())
			using (var session = _database.SessionFactory.OpenSession(connection))
			{
				// Since each session here is new, the item is usually one loaded by an earlier
				// call; the flush sends the delete before the commit.
				session.Delete(item);
				session.Flush();
				transaction.Commit();
			}
		}
	}
}
