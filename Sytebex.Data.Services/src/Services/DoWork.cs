/*
 * Defines the signature for a unit of work that receives an execution context.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using System.Collections.Concurrent;

namespace Sytebex.Data.Services
{
	public delegate void DoWork(ExecutionContext context);
}
