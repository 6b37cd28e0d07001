/*
 * Base for jobs that recompute one calculatable object and track the result in a Calculation built
 * at construction. Execute first looks up a stored Calculation for the same object, copying its
 * Id, and returns early with the stored outcome when skipCalculated is set and that run finished
 * as Calculated. Otherwise it marks Pending if the object is missing, or runs the subclass's
 * ExecuteInner and marks Calculated or Failed. Equals treats jobs for the same object id and type
 * as equal.
 */
using System.Linq;
using NHibernate;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
	/// <summary>
	/// Runs a recalculation and records its outcome in Calculation: Calculated, Failed, or
	/// Pending when the target does not exist yet.
	/// </summary>
	public abstract class RecalculateJob<T> : IRecalculateJob where T : ICalculatableObject
	{
		private readonly DataObjectType _dataObjectType;
		private readonly long _calculatableObjectId;
		private readonly bool _skipCalculated;

		protected RecalculateJob(DataObjectType dataObjectType, long calculatableObjectId, PriorityType priority = PriorityType.Normal, bool skipCalculated = false)
		{
			_dataObjectType = dataObjectType;
			_calculatableObjectId = calculatableObjectId;
			_skipCalculated = skipCalculated;
			Calculation = JobHelpers.CreateCalculation(dataObjectType, calculatableObjectId);
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				// Never flushing keeps this session read-only; it only reads the stored
				// Calculation and checks the target exists, while ExecuteInner works in its own
				// session.
				session.FlushMode = FlushMode.Never;

				var oldCalculation = JobHelpers.QueryCalculation(session, Calculation.DataObjectType, Calculation.GetCalculatableObjectId()).FirstOrDefault();
				if (oldCalculation != null)
				{
					Calculation.Id = oldCalculation.Id;
					if (_skipCalculated && oldCalculation.IsCompleted && oldCalculation.State == CalculationState.Calculated)
					{
						Calculation.Info = oldCalculation.Info;
						Calculation.IsCompleted = oldCalculation.IsCompleted;
						Calculation.State = oldCalculation.State;
						return;
					}
				}
			

				try
				{
					var target = session.Get<T>(Calculation.GetCalculatableObjectId());
					if (target == null)
					{
						Calculation.State = CalculationState.Pending;
						return;
					}

					ExecuteInner(context);
					Calculation.Info = null;
					Calculation.State = CalculationState.Calculated;
				}
				catch (System.Exception exception)
				{
					// The full exception text, stack trace included, goes into Info; a later
					// successful run resets Info to null.
					Calculation.Info = exception.ToString();
					Calculation.State = CalculationState.Failed;
				}
				finally
				{
					// Runs after the Pending return as well, so every path that reaches the try
					// ends with IsCompleted true.
					Calculation.IsCompleted = true;
				}
			}
		}

		public Calculation Calculation { get; }

		public override bool Equals(object obj)
		{
			var job = obj as RecalculateJob<T>;
			return job != null && _calculatableObjectId == job._calculatableObjectId && _dataObjectType == job._dataObjectType;
		}

		protected abstract void ExecuteInner(ExecutionContext context);

		public PriorityType Priority { get; set; }
	}
}
