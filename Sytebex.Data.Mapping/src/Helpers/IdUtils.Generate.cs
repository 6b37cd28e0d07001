using NHibernate.Engine;

namespace Sytebex.Data.Helpers
{
	public partial class IdUtils
	{
		/// <summary>
		/// Draws the next id from the generator that the map of T names, as a save would.
		/// </summary>
		public static object GenerateId<T>(ISessionImplementor session)
		{
			var persister = session.Factory.GetEntityPersister(typeof(T).FullName);
			return persister.IdentifierGenerator.Generate(session, null);
		}
	}
}
