/*
 * Repository contract over an INHibernateDatabase: lookup by id, list all or filtered by an
 * expression, optionally ordered, plus save and delete.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using Sytebex.Data.Database;

namespace Sytebex.Data.Repository {
	public interface IRepository {
		INHibernateDatabase database { get; }

		T Find<T>(object id) where T: class;
		
		IList<T> FindAll<T>() where T: class;
		
		IList<T> FindAll<T>(Expression<Func<T, object>> orderBy) where T: class;
		
		IList<T> Find<T>(Expression<Func<T, bool>> query) where T: class;
		
		IList<T> Find<T>(Expression<Func<T, bool>> query, Expression<Func<T, object>> orderBy) where T: class;

		/// <summary>
		/// Non-generic lookup for when the entity type is known only at runtime, matching IIdList's
		/// EntityType and Ids.
		/// </summary>
		object Find(Type entityType, object id);

		void Save(object item);
		
		void Delete(object item);
	}
}
