/*
 * Both overloads unwrap an ordinary or stateless NHibernate session to its session implementation
 * and pass it, with T, to the GenerateId overload taking that implementation.
 */
using NHibernate;
using NHibernate.Event.Default;
using NHibernate.Id.Enhanced;
using NHibernate.Impl;

namespace Sytebex.Data.Helpers
{
	public partial class IdUtils
	{
		public static object GenerateId<T>(ISession session)
		{
			return GenerateId<T>(session.GetSessionImplementation());
		}

		public static object GenerateId<T>(IStatelessSession session)
		{
			return GenerateId<T>(session.GetSessionImplementation());
		}
	}
}
