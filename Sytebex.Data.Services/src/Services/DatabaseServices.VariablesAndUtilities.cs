namespace Sytebex.Data.Services
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using Database;
	using global::Dapper;
	using Extensions;
	using Helpers;
	using Jobs;
	using Model;
	using global::NHibernate;
	using global::NHibernate.Criterion;
	using global::NHibernate.Linq;
	using global::NHibernate.Transform;

	/// <summary>
	/// Primary implementation of Database Services. Uses the Unit of Work pattern exposed through
	/// ISession to persist NHibernate objects to the database. Controls all nHibernate interaction in CyriRel.Metrix.
	/// </summary>
	public partial class DatabaseServices : IDatabaseServices, IDisposable
	{
		/// <summary>
		/// Deletes variable and its sql references.
		/// </summary>
		/// <param name="variable">The variable to delete.</param>
		public void DeleteVariableWithReferences(Variable variable)
		{
			using (IDbConnection connection = _database.OpenConnection())
			{
				using (ISession session = _database.SessionFactory.OpenSession(connection))
				{
					// Meters are collected before the deletes below, because they are found
					// through TuningEquationMember rows, and those rows are gone once the SQL
					// runs.
					var metersForVariable = (from x in session.QueryOver<TuningEquationMember>().Where(x => x.Variable.Id == variable.Id).List()
											 select x.Tuning.Meter).Distinct().ToList();

					// Delete any references in the TuningEquationMember, NormalizedVariableRegister and modifier member tables
					var sql = new SqlBuilder().AddLine($"DELETE FROM NormalizedVariableRegister WHERE Variable_Id = {variable.Id};");
					sql.AddLine($"DELETE FROM TuningEquationMember WHERE Variable_Id = {variable.Id};");
					sql.ExecuteNonQuery(connection);
					connection.Execute("DELETE FROM ModificationModifierMember WHERE Variable_Id = @Id; DELETE FROM MeasureModifierMember WHERE Variable_Id = @Id;", new { variable.Id });

					// The job deletes the entity itself. It runs only after the SQL above has
					// finished on the same connection.
					DeleteJob job = new DeleteJob(variable, PriorityType.High);
					ProcessJobs(new List<IJob> { job });
					// Each meter was tuned against this variable, so its tuning is recalculated
					// without it. Bills are not recalculated. Distinct() means each meter is
					// queued once even when several equation members used the variable.
					AsyncRecalculateMeters(metersForVariable, skipCalculated: true);
				}
			}
		}

		/// <summary>
		/// Deletes variable definition and its sql references.
		/// </summary>
		/// <param name="varDefinition">The variable definition to delete.</param>
		public void DeleteVariableDefinitionWithReferences(VariableDefinition varDefinition)
		{
			using (IDbConnection connection = _database.OpenConnection())
			{
				using (ISession session = _database.SessionFactory.OpenSession(connection))
				{
					TuningEquationMember tuningEquationMember = null;
					Variable variable = null;
					VariableDefinition variableDefinition = null;

					// Members are reached through their Variable and then that Variable's
					// definition, so every variable of the definition counts. Running this before
					// the deletes matters for the same reason as in DeleteVariableWithReferences.
					var metersForVariableDefinition = session.QueryOver<TuningEquationMember>(() => tuningEquationMember)
						.Left.JoinAlias(() => tuningEquationMember.Variable, () => variable)
						.Left.JoinAlias(() => variable.VariableDefinition, () => variableDefinition)
						.Where(x => variableDefinition.Id == varDefinition.Id).List().Select(x => x.Tuning.Meter).Distinct().ToList();

					// Delete any references in the TuningEquationMember, NormalizedVariableRegister and modifier member tables
					var sql = new SqlBuilder().AddLine($"DELETE FROM NormalizedVariableRegister WHERE Variable_Id IN (SELECT Id FROM Variable WHERE VariableDefinition_Id = {varDefinition.Id});");
					sql.AddLine($"DELETE FROM TuningEquationMember WHERE Variable_Id IN (SELECT Id FROM Variable WHERE VariableDefinition_Id = {varDefinition.Id});");
					sql.ExecuteNonQuery(connection);
					connection.Execute("DELETE FROM ModificationModifierMember WHERE Variable_Id IN (SELECT Id FROM Variable WHERE VariableDefinition_Id = @Id); "
						+ "DELETE FROM MeasureModifierMember WHERE Variable_Id IN (SELECT Id FROM Variable WHERE VariableDefinition_Id = @Id);", new { varDefinition.Id });

					DeleteJob job = new DeleteJob(varDefinition, PriorityType.High);
					ProcessJobs(new List<IJob> { job });
					// Recalculation covers every meter that used any variable of the deleted
					// definition, and bills are left unchanged.
					AsyncRecalculateMeters(metersForVariableDefinition, skipCalculated: true);
				}
			}
		}

		/// <summary>
		/// Gets MeterTouTypes by meterId.
		/// </summary>
		/// <param name="meterId">Meter Id to filter on.</param>
		/// <returns>IList&lt;MeterTouType&gt;.</returns>
		public IList<MeterTouType> GetMeterTouTypesByMeterId(long meterId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// DistinctRootEntity keeps each MeterTouType once if the mapping adds joined rows.
				return session.QueryOver<MeterTouType>().Where(m => m.Meter.Id == meterId).TransformUsing(Transformers.DistinctRootEntity).List();
			}
		}

		public MeterTouType GetMeterTouTypesById(long meterTouTypeId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// Meter is fetched eagerly so it can still be read after the session closes.
				return session.QueryOver<MeterTouType>().Where(m => m.Id == meterTouTypeId).Fetch(m => m.Meter).Eager.TransformUsing(Transformers.DistinctRootEntity).SingleOrDefault();
			}
		}

		/// <summary>
		/// Gets utility by identifier.
		/// </summary>
		/// <param name="utilityId">The utility identifier.</param>
		/// <returns>Type of Utility.</returns>
		public Utility GetUtility(long utilityId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				Utility utility = null;
				UtilityTouType utilityTouType = null;
				Unit defaultUnit = null;
				UtilityTouTypeUnits utilityTouTypeUnit = null;
				Unit touTypeUnit = null;
				UtilityTouTypeDefaultUnit utilityTouTypeDefaultUnit = null;
				Unit defaultUnit2 = null;

				// Each left join multiplies the rows per utility, one for each combination of TOU
				// type, unit and default unit. DistinctRootEntity collapses them back to one
				// Utility. The joins also load these collections before the session is disposed.
				return session.QueryOver(() => utility)
					.Where(x => x.Id == utilityId)
					.Left.JoinAlias(() => utility.UtilityTouTypes, () => utilityTouType)
					.Left.JoinAlias(() => utilityTouType.DefaultUnit, () => defaultUnit)
					.Left.JoinAlias(() => utilityTouType.UnitList, () => utilityTouTypeUnit)
					.Left.JoinAlias(() => utilityTouType.UtilityTouTypeDefaultUnits, () => utilityTouTypeDefaultUnit)
					.Left.JoinAlias(() => utilityTouTypeUnit.Unit, () => touTypeUnit)
					.Left.JoinAlias(() => utilityTouTypeDefaultUnit.DefaultUnit, () => defaultUnit2)
					.TransformUsing(Transformers.DistinctRootEntity)
					.SingleOrDefault();
			}
		}

		/// <summary>
		/// Gets all utilities.
		/// </summary>
		/// <returns>IList&lt;Utility&gt;.</returns>
		public IList<Utility> GetAllUtilities()
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				Utility utility = null;
				UtilityTouType utilityTouType = null;
				Unit defaultUnit = null;
				UtilityTouTypeUnits utilityTouTypeUnit = null;
				Unit touTypeUnit = null;
				UtilityTouTypeDefaultUnit utilityTouTypeDefaultUnit = null;
				Unit defaultUnit2 = null;

				// The joins are the same as in GetUtility, so callers receive every utility with
				// its TOU types and units already loaded.
				return session.QueryOver(() => utility)
					.Left.JoinAlias(() => utility.UtilityTouTypes, () => utilityTouType)
					.Left.JoinAlias(() => utilityTouType.DefaultUnit, () => defaultUnit)
					.Left.JoinAlias(() => utilityTouType.UnitList, () => utilityTouTypeUnit)
					.Left.JoinAlias(() => utilityTouType.UtilityTouTypeDefaultUnits, () => utilityTouTypeDefaultUnit)
					.Left.JoinAlias(() => utilityTouTypeUnit.Unit, () => touTypeUnit)
					.Left.JoinAlias(() => utilityTouTypeDefaultUnit.DefaultUnit, () => defaultUnit2)
					.TransformUsing(Transformers.DistinctRootEntity)
					.List();
			}
		}

		/// <summary>
		/// Gets only those utilities that the meters belong to.
		/// </summary>
		/// <returns>An IList&lt;Utility&gt; containing only Utilities belonging to meters.</returns>
		public IList<Utility> GetProjectUtilities()
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// Utilities are counted when a meter or a rate group refers to them. The same id
				// can appear many times, so duplicates are removed before the IN restriction.
				List<long> ids = session.Query<Meter>().Select(x => x.Utility.Id).ToList();
				ids.AddRange(session.Query<RateGroup>().Select(x => x.Utility.Id).ToList());

				Utility utility = null;
				UtilityTouType utilityTouType = null;
				Unit defaultUnit = null;
				UtilityTouTypeUnits utilityTouTypeUnit = null;
				Unit touTypeUnit = null;
				UtilityTouTypeDefaultUnit utilityTouTypeDefaultUnit = null;
				Unit defaultUnit2 = null;

				// Only the ids gathered above are returned, with the same eager joins as
				// GetAllUtilities.
				return session.QueryOver(() => utility)
					.WhereRestrictionOn(x => x.Id)
					.IsIn(ids.Distinct().ToList())
					.Left.JoinAlias(() => utility.UtilityTouTypes, () => utilityTouType)
					.Left.JoinAlias(() => utilityTouType.DefaultUnit, () => defaultUnit)
					.Left.JoinAlias(() => utilityTouType.UnitList, () => utilityTouTypeUnit)
					.Left.JoinAlias(() => utilityTouType.UtilityTouTypeDefaultUnits, () => utilityTouTypeDefaultUnit)
					.Left.JoinAlias(() => utilityTouTypeUnit.Unit, () => touTypeUnit)
					.Left.JoinAlias(() => utilityTouTypeDefaultUnit.DefaultUnit, () => defaultUnit2)
					.TransformUsing(Transformers.DistinctRootEntity)
					.List();
			}
		}

		/// <summary>
		/// Gets the minimum bill date of all bills in the database.
		/// </summary>
		/// <returns>System.Nullable&lt;DateTime&gt;.</returns>
		public DateTime? GetMinBillDate()
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// All start dates are loaded into memory. With no bills the list is empty and null
				// is returned, since Min() on an empty list would throw.
				var dates = session.Query<Bill>().Select(x => x.StartDate).ToList();
				DateTime? minDate = null;
				if (dates.Count > 0)
				{
					minDate = dates.Min();
				}

				return minDate;
			}
		}

		/// <summary>
		/// Gets the maximum bill date of all bills in the database.
		/// </summary>
		/// <returns>System.Nullable&lt;DateTime&gt;.</returns>
		public DateTime? GetMaxBillDate()
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// This works like GetMinBillDate but uses EndDate. With no bills it returns null.
				var dates = session.Query<Bill>().Select(x => x.EndDate).ToList();
				DateTime? maxDate = null;
				if (dates.Count > 0)
				{
					maxDate = dates.Max();
				}

				return maxDate;
			}
		}

		/// <summary>
		/// Gets utility provider by identifier.
		/// </summary>
		/// <param name="utilityProviderId">The utility provider identifier.</param>
		/// <returns>UtilityProvider.</returns>
		public UtilityProvider GetUtilityProviderById(long utilityProviderId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// Utilities are fetched eagerly and duplicate provider rows are merged. Future()
				// is resolved at once by SingleOrDefault, while the session is still open.
				return session.QueryOver<UtilityProvider>().Where(x => x.Id == utilityProviderId).Fetch(x => x.Utilities).Eager.TransformUsing(Transformers.DistinctRootEntity).Future().SingleOrDefault<UtilityProvider>();
			}
		}

		/// <summary>
		/// Gets utility provider by name.
		/// </summary>
		/// <param name="providerName">Name of the provider, e.g. PGE.</param>
		/// <returns>UtilityProvider.</returns>
		public UtilityProvider GetUtilityProviderByName(string providerName)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// The name must match exactly. Because of the eager fetch and DistinctRootEntity,
				// a provider appears once however many utilities it has.
				return session.QueryOver<UtilityProvider>().Where(x => x.Name == providerName).Fetch(x => x.Utilities).Eager.TransformUsing(Transformers.DistinctRootEntity).Future().SingleOrDefault<UtilityProvider>();
			}
		}

		/// <summary>
		/// Gets all utility providers.
		/// </summary>
		/// <returns>IList&lt;UtilityProvider&gt;.</returns>
		public IList<UtilityProvider> GetAllUtilityProviders()
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// The list is built with ToList inside the using block, so it is materialised
				// before the session closes.
				return session.QueryOver<UtilityProvider>().Fetch(x => x.Utilities).Eager.TransformUsing(Transformers.DistinctRootEntity).Future().ToList<UtilityProvider>();
			}
		}

		/// <summary>
		/// Gets utility providers by utility identifier.
		/// </summary>
		/// <param name="utilityId">The utility identifier.</param>
		/// <returns>IList&lt;UtilityProvider&gt;.</returns>
		public IList<UtilityProvider> GetUtilityProvidersByUtilityId(long utilityId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// The inner join leaves out providers that have no utilities. Inside Where, x is
				// the joined child row, not the provider.
				return session.QueryOver<UtilityProvider>()
					.Inner.JoinQueryOver<UtilityProviderUtility>(x => x.Utilities)
					.Where(x => x.Utility.Id == utilityId)
					.TransformUsing(Transformers.DistinctRootEntity).Future().ToList();
			}
		}

		/// <summary>
		/// Gets a list of unit types by utilityId.
		/// </summary>
		/// <param name="utilityId">The utility identifier.</param>
		/// <returns>IList&lt;UnitType&gt;.</returns>
		public IList<UnitType> GetUnitTypesForUtilityId(long utilityId)
		{
			using (IDbConnection connection = _database.OpenConnection())
			{
				// DISTINCT returns each UnitType once, even when several TOU types or units of the
				// utility share it.
				var sql = @"
                select distinct un.UnitType from Unit un 
                inner join UtilityTouTypeUnits uttu on un.Id = uttu.Unit_Id
                inner join UtilityTouType utt on uttu.UtilityTouType_Id = utt.Id
                inner join Utility ut on utt.Utility_Id = ut.Id
                where ut.Id=@utilityId;";

				// Dapper maps the single UnitType column of each row to the result, and the
				// anonymous object supplies @utilityId.
				return connection.Query<UnitType>(sql, new { utilityId }).ToList<UnitType>();
			}
		}
	}
}
