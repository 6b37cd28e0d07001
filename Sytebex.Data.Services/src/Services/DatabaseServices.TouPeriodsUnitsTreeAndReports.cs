/*
 * Reads and writes time-of-use, unit, project-tree, report and export-setting data, and queues
 * meter recalculation jobs, as part of the DatabaseServices class. The NHibernate methods each
 * open their own session and close it before returning, so the entities they hand back are
 * detached. Collections a caller needs are therefore eager-fetched inside the query, and
 * FeatchLibraryReport fills in a group report's library report while the session is still open.
 * The time-of-use lookup and the group-report delete run raw SQL on a connection from _database
 * instead. Writes go through a session flush, a committed transaction, a raw SQL batch, or the job
 * pipeline (ProcessJobs, ProcessRecalculationJobs, _jobManager).
 */
namespace Sytebex.Data.Services
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Linq;

    using global::NHibernate;
    using global::NHibernate.Exceptions;
    using global::NHibernate.Type;

    using global::Dapper;

	using Database;

	using Sytebex.Data.BO;
	using Sytebex.Data.Extensions;
	using Sytebex.Data.Helpers;
	using Sytebex.Data.Jobs;

    using Model;

    using global::NHibernate.Tool.hbm2ddl;
    using global::NHibernate.Linq;
    using global::NHibernate.Criterion;

	public partial class DatabaseServices : IDatabaseServices
    {
		#region Touperiods

		/// <summary>
		/// Builds one SQL query that asks which periods any matching meter uses for the given tou
		/// type, then turns the returned flags into a list of TouPeriod values.
		/// </summary>
		public IList<TouPeriod> GetUsedTouPeriods(TouType touType, long? utilityId, UtilityBaseType? utilityBaseType, Level level, IList<long> projectItemIds)
		{
			// Max over each flag column merges every matching MeterTouType row into one row, so a
			// period counts as used when at least one matching meter has it set.
			string sql = @"
                select Max(mtt.HasOnPeak) as HasOnPeak, Max(mtt.HasOffPeak) as HasOffPeak,
                Max(mtt.HasPartPeak) as HasPartPeak, Max(mtt.HasSuperOffPeak) as HasSuperOffPeak,
                Max(mtt.HasSuperOnPeak) as HasSuperOnPeak
                from MeterTouType mtt
                inner join Meter on mtt.Meter_Id = Meter.Id
                inner join Area on Meter.Area_Id = Area.Id
                inner join Site on Area.Site_Id = Site.Id
                inner join Utility on Meter.Utility_Id = Utility.Id";
			

			string whereClaus = string.Format(" where mtt.TouType={0}", (int)touType);

			// The level name is inserted as a table name, so it only works for levels named like a
			// joined table (Meter, Area, Site, Utility). For example, Level.Site with ids 3 and 7
			// appends " and Site.Id in (3,7)". An empty id list or the Project level adds no
			// filter, so the whole project is covered.
			if (projectItemIds.Count > 0 && level > Level.Project)
			{
				string item_ids = string.Join(",", projectItemIds);
				whereClaus += string.Format(" and {0}.Id in ({1})", level.ToString(), item_ids);
			}
			// A null, zero or negative utility id adds no utility filter.
			if (utilityId.HasValue && utilityId.Value > 0)
			{
				whereClaus += string.Format(" and Meter.Utility_Id = {0}", utilityId.Value);
			}
			if (utilityBaseType.HasValue)
			{
				whereClaus += string.Format(" and Utility.UtilityBaseType = {0}", (int)utilityBaseType.Value);
			}

			sql += whereClaus + ";";

			using (IDbConnection conn = _database.OpenConnection())
			{
				// An aggregate query without GROUP BY returns exactly one row, so SingleOrDefault
				// gets a single flags object.
				var result = conn.Query<TouPeriodFlags>(sql).SingleOrDefault();

				// The list order is fixed by the checks below: OnPeak, OffPeak, PartPeak,
				// SuperOffPeak, SuperOnPeak.
				var touPeriods = new List<TouPeriod>();
				if (result.HasOnPeak) { touPeriods.Add(TouPeriod.OnPeak); }
				if (result.HasOffPeak) { touPeriods.Add(TouPeriod.OffPeak); }
				if (result.HasPartPeak) { touPeriods.Add(TouPeriod.PartPeak); }
				if (result.HasSuperOffPeak) { touPeriods.Add(TouPeriod.SuperOffPeak); }
				if (result.HasSuperOnPeak) { touPeriods.Add(TouPeriod.SuperOnPeak); }
				return touPeriods;
			}
		}
		#endregion

		#region Units

		public IList<Unit> GetAllUnits()
        {
            using (ISession session = this._database.SessionFactory.OpenSession())
            {
                IList<Unit> units = session.QueryOver<Unit>().List();
                return units;
            }
        }

        /// <summary>
        /// Unit system only decides which units count as used by this utility. The returned units
        /// are filtered by unit type and utility type, not by unit system.
        /// </summary>
        public IList<Unit> GetUnusedUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem)
        {
            using (ISession session = this._database.SessionFactory.OpenSession())
            {
                // Ids of units already linked to any tou type of this utility in the given unit
                // system.
                var used_ids = session.Query<UtilityTouTypeUnits>().Where(x => x.UtilityTouType.Utility.Id == utility_Id && x.UnitSystem == unitSystem).Select(x => x.Unit.Id).ToArray();
                IList<Unit> units = session.QueryOver<Unit>()
                    .Where(x => x.UnitType == unitType)
                    .And(x => x.UtilityType == utilityType || x.UtilityType == UtilityType.Unspecified)
                    .And(Restrictions.Not(Restrictions.On<Unit>(y => y.Id).IsIn(used_ids)))
                    .List();
                return units;
            }
        }

        public IList<Unit> GetAllUnitsForUtility(long utility_Id, UnitType unitType, UtilityType utilityType, UnitSystem unitSystem)
        {
            using (ISession session = this._database.SessionFactory.OpenSession())
            {
                IList<Unit> units = session.QueryOver<Unit>()
                    .Where(x => x.UnitType == unitType)
                    .And(x => x.UnitSystem == unitSystem)
                    .And(x => x.UtilityType == utilityType || x.UtilityType == UtilityType.Unspecified)
                    .List();
                return units;
            }
        }

		public long GetNewUnitsId()
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				//Custom Units should get a number wich has not yet use
				var unitIds = session.QueryOver<Unit>().List().Select(x => x.Id);
				// Every unit is loaded and the next id is one past the largest, e.g. ids 1, 2 and
				// 40 give 41. On an empty Unit table Max throws InvalidOperationException.
				long maxId = unitIds.Max() + 1;
				return maxId;
			}
		}

		#endregion

		public IAsynchronousJobManager AsynchronousJobManager
		{
			get
			{
				return this._jobManager;
			}
		}

		#region ProjectTreeItem

		/// <summary>
		/// Single requires exactly one Project row and throws otherwise. The two filter values are
		/// passed unchanged to the tree helper, and the result is a one-item list holding the
		/// project's tree.
		/// </summary>
		public IList<ProjectTreeItem> GetProjectTreeItem(long _utilityId = 0, long _utilityBaseType = 0)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				var project = session.Query<Project>().Single();
				return new List<ProjectTreeItem>{TreeItemHelpers.GetProjectTreeItem(project, _utilityId, _utilityBaseType)};
			}
		}

		public IList<ProjectTreeItem> GetReportTree()
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Root folders are those with no parent. The helper builds each root's subtree,
				// and roots for which it returns null are left out.
				var rootreportFolders = session.QueryOver<ReportFolder>().Where(x => x.ParentReportFolder == null).List();
				var result = new List<ProjectTreeItem>();
				foreach (var item in rootreportFolders)
				{
					ProjectTreeItem reportFolderTreeItem = TreeItemHelpers.GetProjectTreeItem(item);
					if (reportFolderTreeItem != null)
					{
						result.Add(reportFolderTreeItem);
					}
				}
				return result;
			}
		}

		#endregion

		#region Reports

		public ReportFolder GetReportFolderById(long id)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Both child collections are fetched in the same query so they are usable after
				// the session closes. DistinctRootEntity collapses the repeated joined rows into
				// one folder object, so SingleOrDefault sees a single result.
				ReportFolder reportFolder = session.QueryOver<ReportFolder>()
					.Where(x => x.Id == id)
					.Fetch(x => x.ChildReportFolders).Eager
					.Fetch(x => x.ReportDefinitions).Eager
					.TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity).SingleOrDefault();

				return reportFolder;
			}
		}

		public ReportFolder GetReportFolderByName(string name)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				ReportFolder reportFolder = session.QueryOver<ReportFolder>().Where(x => x.Name == name).SingleOrDefault();
				return reportFolder;
			}
		}

		public ReportFolder CreateReportFolder(string name, long parentId)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Only the save-report command makes folders here: Saved Reports and its day folders.
				ReportFolder entity = new ReportFolder { Name = name, ReportFolderType = ReportFolderType.SavedReportFolder };
				// A parentId of zero or less creates a root folder. Otherwise Single throws if no
				// folder has that id.
				if (parentId > 0)
				{
					entity.ParentReportFolder = session.Query<ReportFolder>().Single(x => x.Id == parentId);
				}

				// The folder is saved through the job pipeline rather than this session, which is
				// only used to load the parent.
				var job = new SaveJob(entity, PriorityType.High);
				ProcessJobs(new List<IJob> { job });

				return entity;
			}
		}

		//Function to featching extra informaion for library report definitions
		private void FeatchLibraryReport(ReportDefinition reportDefinition, ISession session)
		{
			// Only group reports with a positive LibraryReport_Id are resolved; this must run
			// while the session is open.
			if (reportDefinition.ReportType == ReportType.GroupReport && reportDefinition.LibraryReport_Id > 0)
			{
				// If no definition has that id, LibraryReport stays null.
				reportDefinition.LibraryReport = session.QueryOver<ReportDefinition>().Where(x => x.Id == reportDefinition.LibraryReport_Id).SingleOrDefault();
			}
		}

		public ReportDefinition GetReportDefinitionById(long id)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// ReportSettings is eager-fetched and the duplicate root rows are collapsed, as
				// with the folder query above.
				ReportDefinition reportDefinition = session.QueryOver<ReportDefinition>()
					.Where(x => x.Id == id)
					.Fetch(x => x.ReportSettings).Eager
					.TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity).SingleOrDefault();

				if (reportDefinition != null)
				{
					FeatchLibraryReport(reportDefinition, session);
				}
				return reportDefinition;
			}
		}

		public ReportDefinition GetReportDefinitionByName(string name)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Only library reports are matched by name, so saved and group reports with the
				// same name are ignored.
				ReportDefinition reportDefinition = session.QueryOver<ReportDefinition>().Where(x => x.Name == name && x.ReportType == ReportType.LibraryReport)
					.Fetch(x => x.ReportSettings).Eager
					.TransformUsing(global::NHibernate.Transform.Transformers.DistinctRootEntity).SingleOrDefault();

				if (reportDefinition != null)
				{
					FeatchLibraryReport(reportDefinition, session);
				}

				return reportDefinition;
			}
		}

		public ReportSettings GetReportSettingsById(long id)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// The owning definition is fetched with the settings, so FeatchLibraryReport can
				// complete it before the session closes.
				ReportSettings reportSettings = session.QueryOver<ReportSettings>()
					.Where(x => x.Id == id)
					.Fetch(x => x.ReportDefinition).Eager
					.SingleOrDefault();

				if (reportSettings != null)
				{
					FeatchLibraryReport(reportSettings.ReportDefinition, session);
				}
				return reportSettings;
			}
		}

		public ReportSettings GetReportSettingsByReportDefinitionId(long id)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				ReportSettings reportSettings = session.QueryOver<ReportSettings>()
					.Where(x => x.ReportDefinition.Id == id)
					.Fetch(x => x.ReportDefinition).Eager
					.SingleOrDefault();

				if(reportSettings != null)
				{
					FeatchLibraryReport(reportSettings.ReportDefinition, session);
				}
				

				return reportSettings;
			}
		}

		public ReportSettings GetReportSettingsInstance(ReportDefinition reportDefinition, string name, out bool isNewCreated)
		{
			isNewCreated = false;
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Settings are identified by the pair of definition id and name. A second row with
				// the same pair makes SingleOrDefault throw.
				ReportSettings reportSettings = session.QueryOver<ReportSettings>()
					.Where(x => x.ReportDefinition.Id == reportDefinition.Id && x.Name == name)
					.Fetch(x => x.ReportDefinition).Eager
					.SingleOrDefault();

				// When none exists, a new record is inserted and flushed at once, and isNewCreated
				// tells the caller it starts empty. This path returns the caller's definition
				// without filling in its library report.
				if (reportSettings == null)
				{
					reportSettings = new ReportSettings { Id = 0, Name = name, ReportDefinition = reportDefinition};
					session.Save(reportSettings);
					session.Flush();
					isNewCreated = true;
				}
				else
				{
					FeatchLibraryReport(reportSettings.ReportDefinition, session);
				}
				return reportSettings;
			}
		}

		public void SaveReportSettings(ReportSettings reportSettings)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Update attaches the detached object to this new session, and Flush writes its
				// changes immediately.
				session.Update(reportSettings);
				session.Flush();
			}
		}

		#region Reports Save

		public ReportDefinition GetReportSavingDefinition(string name, long reportFolderId)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Returns null when this folder has no saved report with the name, and throws if
				// there is more than one.
				var reportDefinition = session.QueryOver<ReportDefinition>()
					.Where(x => x.Name == name && x.ReportFolder.Id == reportFolderId && x.ReportType == ReportType.SavedReport)
					.SingleOrDefault();
				
				return reportDefinition;
			}
		}

		public ReportDefinition CreateReportSavingDefinition(string name, long reportFolderId)
		{
			using (ISession session = _database.SessionFactory.OpenSession())
			{
				// The definition and its saved report reference each other, so both are written in
				// one transaction.
				session.BeginTransaction();
				try
				{
					//First create ReportDefinition
					var reportDefinition = new ReportDefinition();
					reportDefinition.Name = name;
					reportDefinition.ReportFolder = session.Query<ReportFolder>().Single(x => x.Id == reportFolderId);
					reportDefinition.ReportType = ReportType.SavedReport;
					// The definition is saved first so the saved report can point at it. The
					// back-reference is set afterwards and written by the Update call.
					session.Save(reportDefinition);

					//Now create the saved report using this ReportDerfinition
					var savedReport = new SavedReport();
					savedReport.SavingDefinition = reportDefinition;
					session.Save(savedReport);

					//Update the ReportDerfinition with SavedReport
					reportDefinition.SavedReport = savedReport;
					session.Update(reportDefinition);

					session.Transaction.Commit();
					session.Flush();

					return reportDefinition;
                }
                catch (Exception ex)
                {
                    // Rolls back so neither the definition nor the saved report is stored, then
                    // rethrows.
                    session.Transaction.Rollback();
                    throw ex;
                }
			}
		}

		public SavedReport GetSavedReport(long itemId)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				var savedReport = session.QueryOver<SavedReport>()
					.Where(x => x.Id == itemId)
					.SingleOrDefault();

				return savedReport;
			}
		}

		#endregion
		
		#region Delete Report
		public void DeleteGroupReports(string reportIds)
		{
			long parsedId;
			// Splits the comma list, trims each entry, and keeps only entries that parse as a
			// long. For example, "5, x ,9" becomes "5,9".
			string safeIds = string.Join(",", (reportIds ?? string.Empty).Split(',')
				.Select(s => s.Trim())
				.Where(s => long.TryParse(s, out parsedId)));

			using (IDbConnection conn = this._database.OpenConnection())
			{
				// Settings rows are deleted before their definitions, so no settings row is left
				// pointing at a removed definition. Both statements run in one batch on the same
				// connection.
				var builder = new SqlBuilder().AddLine("DELETE FROM ReportSettings WHERE ReportDefinition_Id IN (" + safeIds + ");");
				// Only definitions of the GroupReport type are deleted; settings of any
				// definition in the list are removed.
				builder.AddLine(string.Format("DELETE FROM {0} WHERE {1} = {2} AND Id IN ({3});",
					"ReportDefinition", "ReportType", (int)ReportType.GroupReport, safeIds));
				builder.ExecuteNonQuery(conn);
			}
		}
		#endregion

		#region Save Report
		public void SaveReport(SavedReport savedReport)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				// Same detached-update pattern as SaveReportSettings: attach with Update, then
				// flush.
				session.Update(savedReport);
				session.Flush();
			}
		}

		#endregion

		#endregion

		#region CustomDataExportSettings

		public IList<CustomDataExportSettings> GetAllCustomDataExportSettings()
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				return session.QueryOver<CustomDataExportSettings>().List();
			}
		}

		public CustomDataExportSettings GetCustomDataExportSettingById(long id)
		{
			using (ISession session = this._database.SessionFactory.OpenSession())
			{
				return session.QueryOver<CustomDataExportSettings>().Where(x => x.Id == id).SingleOrDefault();
			}
		}

		#endregion

		#region Recalculation

		/// <summary>
		/// A null list means every meter, and an empty list queues nothing. Each meter gets a
		/// tuning refresh job placed ahead of its recalculation job, and the whole list is handed
		/// to ProcessRecalculationJobs.
		/// </summary>
		public void RecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false)
		{
			var recalculationJobs = new List<IJob>();
			if (meters == null)
			{
				meters = GetAllMeters();
			}

			foreach (Meter meter in meters)
			{
				var refreshTuningsJob = new RefreshTuningsJob(meter, PriorityType.High);
				recalculationJobs.Add(refreshTuningsJob);

				var recalculationJob = new RecalculateMeterJob(meter.Id, PriorityType.High, skipCalculated);
				recalculationJobs.Add(recalculationJob);
			}
			if (recalculationJobs.Count > 0)
			{
				ProcessRecalculationJobs(recalculationJobs);
			}
		}

		/// <summary>
		/// Builds the same job list as RecalculateMeters, but enqueues it on the shared job manager
		/// that AsynchronousJobManager exposes instead of passing it to ProcessRecalculationJobs.
		/// </summary>
		public void AsyncRecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false)
		{
			var recalculationJobs = new List<IJob>();
			if (meters == null)
			{
				meters = GetAllMeters();
			}

			foreach (Meter meter in meters)
			{
				var refreshTuningsJob = new RefreshTuningsJob(meter, PriorityType.High);
				recalculationJobs.Add(refreshTuningsJob);

				var recalculationJob = new RecalculateMeterJob(meter.Id, PriorityType.High, skipCalculated);
				recalculationJobs.Add(recalculationJob);
			}
			if (recalculationJobs.Count > 0)
			{
				_jobManager.Enqueue(recalculationJobs);
			}
		}

		#endregion

	}
}
