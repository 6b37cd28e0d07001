/*
 * Holds one settable, process-wide reference to the current database.
 */
using Sytebex.Data.Repository;
using Sytebex.Data.Services;

namespace Sytebex.Data.Database
{
	public static class Globals
	{
		public static ICyriRelDatabase CurrentDatabase { get; set; }
	}
}
