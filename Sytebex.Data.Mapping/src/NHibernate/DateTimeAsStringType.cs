namespace Sytebex.Data.NHibernate
{
	using System;
	using global::NHibernate;
	using global::NHibernate.UserTypes;
	using global::NHibernate.SqlTypes;
	using global::NHibernate.Type;

	/// <summary>
	/// A NHibernate type used to persist DateTime fields as strings in the database
	/// </summary>
	public abstract class DateTimeAsStringType : IUserType
	{
		#region IUserType Members

		/// <summary>
		/// Reconstruct an object from the cacheable representation. At the very least this
		/// method should perform a deep copy if the type is mutable. (optional operation)
		/// </summary>
		/// <param name="cached">the object to be cached</param>
		/// <param name="owner">the owner of the cached object</param>
		/// <returns>a reconstructed object from the cachable representation</returns>
		public object Assemble(object cached, object owner)
		{
			// Returned as is because DateTime is an immutable value type, so the cached form needs
			// no copy.
			return cached;
		}

		/// <summary>
		/// Return a deep copy of the persistent state, stopping at entities and at collections.
		/// </summary>
		/// <param name="value">generally a collection element or entity field</param>
		/// <returns>a copy</returns>
		public object DeepCopy(object value)
		{
			// No copy is made because a boxed DateTime cannot be changed in place, which matches
			// IsMutable returning false.
			return value;
		}

		/// <summary>
		/// Transform the object into its cacheable representation. At the very least this
		/// method should perform a deep copy if the type is mutable. That may not be enough
		/// for some implementations, however; for example, associations must be cached as
		/// identifier values. (optional operation)
		/// </summary>
		/// <param name="value">the object to be cached</param>
		/// <returns>a cacheable representation of the object</returns>
		public object Disassemble(object value)
		{
			// The cacheable form is the DateTime itself; Assemble relies on getting the same
			// object back.
			return value;
		}

		/// <summary>
		/// Compare two instances of the class mapped by this type for persistence "equality"
		/// </summary>
		/// <param name="x">the object to compare</param>
		/// <param name="y">the object to compare</param>
		/// <returns></returns>
		public new bool Equals(object x, object y)
		{
			// Reference equality covers the case where both are null; boxed DateTimes from
			// separate reads are never the same reference and fall through to value comparison.
			if (x == y)
				return true;
			// Exactly one null means the values differ, and the check keeps the next line from
			// calling Equals on null.
			if (x == null || y == null)
				return false;
			return x.Equals(y);
		}

		/// <summary>
		/// Get a hashcode for the instance, consistent with persistence "equality".
		/// </summary>
		/// <param name="x">the object to get the hashcode of</param>
		/// <returns>the hashcode</returns>
		public int GetHashCode(object x)
		{
			// Null hashes to 0 so that a null column value can sit in hashed collections alongside
			// dates.
			return x == null ? 0 : x.GetHashCode();
		}

		/// <summary>
		///  During merge, replace the existing (target) value in the entity we are merging to
		///  with a new (original) value from the detached entity we are merging. For immutable
		///  objects, or null values, it is safe to simply return the first parameter. For
		///  mutable objects, it is safe to return a copy of the first parameter.
		/// </summary>
		/// <param name="original">the value from the detached entity being merged</param>
		/// <param name="target">the value in the managed entity</param>
		/// <param name="owner">the managed entity</param>
		/// <returns>the value to be merged</returns>
		public object Replace(object original, object target, object owner)
		{
			// Returning the detached value is enough because the value is immutable and never
			// shared mutably.
			return original;
		}

		/// <summary>
		/// Retrieve an instance of the mapped class from a JDBC resultset. Implementors
		/// should handle possibility of null values.
		/// </summary>
		/// <param name="rs">a IDataReader</param>
		/// <param name="names">column names</param>
		/// <param name="owner">the containing entity</param>
		/// <returns>the object corresponding to the NULLABLE column names</returns>
		public object NullSafeGet(System.Data.Common.DbDataReader rs, string[] names, global::NHibernate.Engine.ISessionImplementor session, object owner)
		{
			// Only the first column name is read, since SqlTypes declares a single string column.
			var stringValue = NHibernateUtil.String.NullSafeGet(rs, names[0], session) as string;
			// An empty string is read back as null as well as a database null, so an empty text
			// column never reaches Deserialize.
			if (string.IsNullOrEmpty(stringValue))
			{
				return null;
			}
			else
			{
				// Any parse failure in the subclass propagates out of the load.
				return Deserialize(stringValue);
			}
		}

		/// <summary>
		/// Write an instance of the mapped class to a IDbCommand. Implementors
		/// should handle null values.
		/// </summary>
		/// <param name="cmd">IDbCommand</param>
		/// <param name="value">the object to write</param>
		/// <param name="index">command parameter index</param>
		public void NullSafeSet(System.Data.Common.DbCommand cmd, object value, int index, global::NHibernate.Engine.ISessionImplementor session)
		{
			// A null date is written as a database null rather than an empty string; both read
			// back as null.
			if (value == null)
			{
				// Passing DBNull through the string type keeps the parameter typed as text.
				NHibernateUtil.String.NullSafeSet(cmd, DBNull.Value, index, session);
			}
			else
			{
				// The cast throws if the mapped property holds anything other than a DateTime.
				NHibernateUtil.String.NullSafeSet(cmd, Serialize((DateTime)value), index, session);
			}
		}

		/// <summary>
		/// Serialize a DateTime to a string
		/// </summary>
		protected abstract string Serialize(DateTime value);

		/// <summary>
		/// Deserialize a DateTime from a string
		/// </summary>
		protected abstract DateTime Deserialize(string value);

		/// <summary>
		/// The Type returned by NullSafeGet()
		/// </summary>
		public Type ReturnedType => typeof(DateTime);

		/// <summary>
		/// The SQL types for the columns mapped by this type.
		/// </summary>
		public SqlType[] SqlTypes => new SqlType[] { NHibernateUtil.String.SqlType };

		/// <summary>
		/// Are objects of this type mutable?
		/// </summary>
		public bool IsMutable => false;
		#endregion
	}
}
