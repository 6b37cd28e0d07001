using System.Linq;

using NHibernate;
using NHibernate.Linq;
using NHibernate.SqlCommand;

using Sytebex.Data.Model;

namespace Sytebex.Data.Extensions {
	/// <summary>
	/// Helpers to eager load child objects in LINQ to NHibernate queries
	/// </summary>
	public static class QueryHelpers {

		#region IncludeMeasures
		/// <summary>
		/// Includes all child objects of the Measure type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The measure queryable with the included sub queries</returns>
		public static IQueryable<Measure> IncludeMeasures(this IQueryable<Meter> meterQueryable, ISession session) {
			// FetchMany followed by ToFuture only queues a deferred query in the session. Nothing
			// runs until some future is enumerated, and then all pending futures go to the
			// database in one batch. The entities they load fill the session cache, so the
			// Measures collections come back already initialized.
			meterQueryable.FetchMany(x => x.Measures).ToFuture();
			var measureQueryable = session.Query<Measure>();
			// The filter embeds the caller's meter query as a subquery, so the measures are
			// limited to exactly the meters that query selects, whatever filters it carries. The
			// meter query itself is not executed here.
			measureQueryable = measureQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			// Each collection gets its own future rather than several FetchMany calls in one
			// query. Two collection joins in one statement would multiply rows, for example 10
			// items times 5 modifier members giving 50 rows per measure.
			measureQueryable.FetchMany(x => x.MeasureItems).ToFuture();
			measureQueryable.FetchMany(x => x.MeasureModifierMembers).ToFuture();
			// This unfetched future loads the measures themselves, so they exist in the session
			// even when both collections are empty.
			measureQueryable.ToFuture();
			var measureItem = session.Query<MeasureItem>();
			// The filter walks Measure.Meter, so the items match the same meter set without first
			// loading the measures.
			measureItem = measureItem.Where(x => meterQueryable.Any(m => m.Id == x.Measure.Meter.Id));
			measureItem.FetchMany(x => x.MeasureItemsData).ToFuture();
			// The returned queryable is not a future. Enumerating it runs its own query, although
			// it can serve as the parent filter for further Include calls in the same batch.
			return measureQueryable;
		}
		#endregion

		#region IncludeMeasureItems
		/// <summary>
		/// Includes all child objects of the MeasureItem type in a Measure LINQ query
		/// </summary>
		/// <param name="measureQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The measure queryable with the included sub queries</returns>
		public static IQueryable<Measure> IncludeMeasureItems(this IQueryable<Measure> measureQueryable, ISession session) {
			// This queues one future that fetches the items collection for the measures matched by
			// the given query.
			measureQueryable.FetchMany(x => x.MeasureItems).ToFuture();
			return measureQueryable;
		}
		#endregion

		#region IncludeMeasureModifierMembers
		/// <summary>
		/// Includes all child objects of the MeasureModifierMember type in a Measure LINQ query
		/// </summary>
		/// <param name="measureQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The measure queryable with the included sub queries</returns>
		public static IQueryable<Measure> IncludeMeasureModifierMembers(this IQueryable<Measure> measureQueryable, ISession session) {
			measureQueryable.FetchMany(x => x.MeasureModifierMembers).ToFuture();
			var measureItemDataQueryable = session.Query<MeasureItemData>();
			// The filter goes through MeasureItem to Measure, so it only matches data rows whose
			// item belongs to one of the selected measures.
			measureItemDataQueryable = measureItemDataQueryable.Where(x => measureQueryable.Any(m => m.Id == x.MeasureItem.Measure.Id));
			measureItemDataQueryable.ToFuture();
			return measureQueryable;
		}
		#endregion

		#region IncludeModifications
		/// <summary>
		/// Includes all child objects of the Modification type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The modification queryable with the included sub queries</returns>
		public static IQueryable<Modification> IncludeModifications(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.Modifications).ToFuture();
			var modificationQueryable = session.Query<Modification>();
			modificationQueryable = modificationQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			modificationQueryable.FetchMany(x => x.ModificationItems).ToFuture();
			// The modifications are queued as a plain future as well as with their items, so they
			// load even when they have no items.
			modificationQueryable.ToFuture();
			var modificationItem = session.Query<ModificationItem>();
			// The filter reaches the meter through Modification, keeping this query within the
			// caller's meter set.
			modificationItem = modificationItem.Where(x => meterQueryable.Any(m => m.Id == x.Modification.Meter.Id));
			modificationItem.FetchMany(x => x.ModificationItemsData).ToFuture();
			return modificationQueryable;
		}
		#endregion

		#region IncludeBills
		/// <summary>
		/// Includes all child objects of the Bill type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The bill queryable with the included sub queries</returns>
		public static IQueryable<Bill> IncludeBills(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.Bills).ToFuture();
			var billQueryable = session.Query<Bill>();
			billQueryable = billQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			// A many-to-one fetch is joined, so it adds no extra rows. Pairing it with a single
			// collection fetch keeps the row count to one per bill item.
			billQueryable.Fetch(x => x.PeriodMonth).FetchMany(x => x.BillItems).ToFuture();
			billQueryable.ToFuture();
			return billQueryable;
		}
		#endregion

		#region IncludeMeterTouTypes
		/// <summary>
		/// Includes all child objects of the MeterTouType type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The meter TOU type queryable with the included sub queries</returns>
		public static IQueryable<MeterTouType> IncludeMeterTouTypes(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.MeterTouTypes).ToFuture();
			var meterTouTypeQueryable = session.Query<MeterTouType>();
			// The filter keeps only the time-of-use types that belong to the selected meters.
			meterTouTypeQueryable = meterTouTypeQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			meterTouTypeQueryable.Fetch(x => x.DisplayUnit).ToFuture();
			meterTouTypeQueryable.ToFuture();
			return meterTouTypeQueryable;
		}
		#endregion

		#region IncludeMeterMonthlyMinimums
		/// <summary>
		/// Includes all child objects of the MeterMonthlyMinimum type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The meter monthly minimum queryable with the included sub queries</returns>
		public static IQueryable<MeterMonthlyMinimum> IncludeMeterMonthlyMinimums(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.MeterMonthlyMinimums).ToFuture();
			var meterMonthlyMinimumQueryable = session.Query<MeterMonthlyMinimum>();
			meterMonthlyMinimumQueryable = meterMonthlyMinimumQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			meterMonthlyMinimumQueryable.ToFuture();
			return meterMonthlyMinimumQueryable;
		}
		#endregion

		#region IncludeTunings
		/// <summary>
		/// Includes all child objects of the Tuning type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The tuning queryable with the included sub queries</returns>
		public static IQueryable<Tuning> IncludeMeterTunings(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.Tunings).ToFuture();
			var tuningQueryable = session.Query<Tuning>();
			tuningQueryable = tuningQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			tuningQueryable.FetchMany(x => x.TuningEquationMembers).ToFuture();
			tuningQueryable.ToFuture();
			var tuningEquationMemberQueryable = session.Query<TuningEquationMember>();
			// Members are filtered by their tuning's meter, and their Variable is joined in the
			// same statement.
			tuningEquationMemberQueryable = tuningEquationMemberQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Tuning.Meter.Id));
			tuningEquationMemberQueryable.Fetch(x => x.Variable).ToFuture();
			var variableQueryable = session.Query<Variable>();
			// The variables are chosen through the member query, so the SQL nests two levels of
			// subquery under the meter query.
			variableQueryable = variableQueryable.Where(x => tuningEquationMemberQueryable.Any(m => m.Variable.Id == x.Id));
			// The return value is discarded. Calling this only queues the futures for definitions,
			// projects and adjustments of those variables.
			variableQueryable.IncludeVariableAdjustments(session);
			return tuningQueryable;
		}
		#endregion

		#region IncludeVariableAdjustments
		/// <summary>
		/// Includes all child objects of the VariableAdjustment type in a Variable LINQ query
		/// </summary>
		/// <param name="variableQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The variable adjustment queryable with the included sub queries</returns>
		public static IQueryable<VariableAdjustment> IncludeVariableAdjustments(this IQueryable<Variable> variableQueryable, ISession session) {
			// FetchMany after ThenFetch applies to Variable again, not to Project. This loads the
			// definition, its project and the adjustments in one statement.
			variableQueryable.Fetch(x => x.VariableDefinition).ThenFetch(x => x.Project).FetchMany(x => x.VariableAdjustments).ToFuture();
			var variableAdjustmentQueryable = session.Query<VariableAdjustment>();
			// Adjustments are selected by variable id, so a variable with no adjustments produces
			// no rows here.
			variableAdjustmentQueryable = variableAdjustmentQueryable.Where(x => variableQueryable.Any(m => m.Id == x.Variable.Id));
			variableAdjustmentQueryable.Fetch(x => x.PeriodMonth).ToFuture();
			return variableAdjustmentQueryable;
		}
		#endregion

		#region IncludeVariables
		/// <summary>
		/// Includes all child objects of the Variable type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The variable queryable with the included sub queries</returns>
		public static IQueryable<Variable> IncludeVariables(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.Variables).ToFuture();
			var variableQueryable = session.Query<Variable>();
			variableQueryable = variableQueryable.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			// The adjustment futures are queued as a side effect, and the variable query is
			// returned unexecuted.
			variableQueryable.IncludeVariableAdjustments(session);
			return variableQueryable;
		}

		/// <summary>
		/// Includes all child objects of the NormalizedVariableRegister type in a Variable LINQ query
		/// </summary>
		/// <param name="variableQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The normalized variable register queryable with the included sub queries</returns>
		public static IQueryable<NormalizedVariableRegister> IncludeNormalizedVariableRegister(this IQueryable<Variable> variableQueryable, ISession session) {
			// This has the same shape as the adjustment load: definition and project are joined,
			// with one collection per statement.
			variableQueryable.Fetch(x => x.VariableDefinition).ThenFetch(x => x.Project).FetchMany(x => x.NormalizedVariableRegisterItems).ToFuture();
			var normalizedVariableRegisterQueryable = session.Query<NormalizedVariableRegister>();
			normalizedVariableRegisterQueryable = normalizedVariableRegisterQueryable.Where(x => variableQueryable.Any(m => m.Id == x.Variable.Id));
			normalizedVariableRegisterQueryable.Fetch(x => x.PeriodMonth).ToFuture();
			return normalizedVariableRegisterQueryable;
		}
		#endregion

		#region IncludeRateGroups
		/// <summary>
		/// Includes all child objects of the MeterRateGroupItem type in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The meter rate group item queryable with the included sub queries</returns>
		public static IQueryable<MeterRateGroupItem> IncludeRateGroups(this IQueryable<Meter> meterQueryable, ISession session) {
			meterQueryable.FetchMany(x => x.MeterRateGroupItems).ToFuture();
			var query = session.Query<MeterRateGroupItem>();
			query = query.Where(x => meterQueryable.Any(m => m.Id == x.Meter.Id));
			// Joining RateGroup here lets the next query select groups by id without another
			// lookup.
			query.Fetch(x => x.RateGroup).ToFuture();
			query.ToFuture();
			var query2 = session.Query<RateGroup>();
			// Rate groups are found through the meter-rate-group query, so only groups used by the
			// selected meters are loaded.
			query2 = query2.Where(x => query.Any(r => r.RateGroup.Id == x.Id));
			// Utility and Project are many-to-one joins. Rates is the only collection in this
			// statement.
			query2.Fetch(x => x.Utility).Fetch(x => x.Project).Fetch(x => x.Utility).FetchMany(x => x.Rates).ToFuture();
			var query3 = session.Query<Utility>();
			// Utilities are picked through the rate groups, a third level of nesting below the
			// meter query.
			query3 = query3.Where(x => query2.Any(r => r.Utility.Id == x.Id));
			// Only the time-of-use futures are queued here. The returned queryable is not used.
			query3.IncludeUtilityTouTypes(session);
			query3.ToFuture();
			return query;
		}
		#endregion

		#region IncludeUtilityTouTypes
		/// <summary>
		/// Includes all child objects of the UtilityTouType type in a Utility LINQ query
		/// </summary>
		/// <param name="utilityQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The utility TOU type queryable with the included sub queries</returns>
		public static IQueryable<UtilityTouType> IncludeUtilityTouTypes(this IQueryable<Utility> utilityQueryable, ISession session) {
			// Every collection below is queued as a separate future, which keeps each statement to
			// one collection join.
			utilityQueryable.FetchMany(x => x.UtilityTouTypes).ToFuture();
			var utilityTouTypeQueryable = session.Query<UtilityTouType>();
			utilityTouTypeQueryable = utilityTouTypeQueryable.Where(x => utilityQueryable.Any(m => m.Id == x.Utility.Id));
			utilityTouTypeQueryable.Fetch(x => x.DefaultUnit).ToFuture();
			utilityTouTypeQueryable.FetchMany(x => x.UnitList).ToFuture();
			utilityTouTypeQueryable.FetchMany(x => x.UtilityTouTypeDefaultUnits).ToFuture();
			// This plain future loads the time-of-use types even when all of their collections are
			// empty.
			utilityTouTypeQueryable.ToFuture();
			return utilityTouTypeQueryable;
		}
		#endregion

		#region IncludeUtility
		/// <summary>
		/// Includes the Utility of each Meter in a Meter LINQ query
		/// </summary>
		/// <param name="meterQueryable">The LINQ queryable instance</param>
		/// <param name="session">The NHibernate session instance</param>
		/// <returns>The utility queryable with the included sub queries</returns>
		public static IQueryable<Utility> IncludeUtility(this IQueryable<Meter> meterQueryable, ISession session) {
			// Meter.Utility is many-to-one, so it is joined without duplicating meter rows.
			meterQueryable.Fetch(x => x.Utility).ToFuture();
			var utilityQueryable = session.Query<Utility>();
			// The filter compares against the meter's Utility id, so a utility shared by several
			// meters still appears once.
			utilityQueryable = utilityQueryable.Where(x => meterQueryable.Any(m => m.Utility.Id == x.Id));
			utilityQueryable.IncludeUtilityTouTypes(session);
			utilityQueryable.ToFuture();
			return utilityQueryable;
		}
		#endregion


	}
}
