/*
 * Runs batches of jobs in one transactional unit of work and queues the recalculation jobs that
 * result, and offers read helpers for projects, sites, areas, colour settings, notes and events.
 * ProcessJobs pauses the job manager while ProcessJobsInternalDoWork executes the jobs and builds
 * recalculate jobs. It then enqueues the new jobs and resumes the manager. Floor area is read with
 * a raw SQL query through Dapper. Each other getter opens its own NHibernate session and closes it
 * before returning. The EventExistsInChilds overloads walk the site, area and meter hierarchy to
 * report which levels hold an event that SameAs reports as matching.
 */
using Sytebex.Data.Database;
using Dapper;
using Sytebex.Data.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Model.Enums;
using Sytebex.Data.Reporting.Queries;

using NHibernate;
using NHibernate.Linq;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Sytebex.Data.Services
{
	public partial class DatabaseServices : IDatabaseServices, IDisposable
	{
		public void ProcessJobs(IList<IJob> jobs)
		{
			// Pausing stops queued jobs from running while the queue is read and extended. The
			// finally block resumes the manager even when DoWork or Enqueue throws, in which case
			// nothing from this batch is enqueued.
			_jobManager.Pause();
			try
			{
				IList<IRecalculateJob> newJobs = null;

				_transactionalWorker.DoWork(context =>
				{
					ProcessJobsInternalDoWork(jobs, context, out newJobs);
				});

				// These snapshots are taken once, so new jobs are checked only against jobs that
				// were queued before this loop.
				List<IRecalculateJob> currentRecalculateJobs = _jobManager.GetJobs().OfType<IRecalculateJob>().ToList();
				List<RefreshTuningsJob> currentRefreshTuningsJobs = _jobManager.GetJobs().OfType<RefreshTuningsJob>().ToList();
				List<IJob> jobsToAdd = new List<IJob>();
				// Ordering by DataObjectType groups the enqueued recalculations by object type. A
				// job is skipped when a queued recalculation has the same Calculation.AsString.
				foreach (IRecalculateJob job in (from j in newJobs orderby j.Calculation.DataObjectType select j))
				{
					if (currentRecalculateJobs.FirstOrDefault(x => x.Calculation.AsString == job.Calculation.AsString) == null)
					{
						// For a meter calculation, a normal-priority RefreshTuningsJob for that
						// meter id is added ahead of the recalculation unless one is already
						// queued.
						if (job.Calculation.DataObjectType == DataObjectType.Meter)
						{
							if (currentRefreshTuningsJobs.FirstOrDefault(x => x.Meter.Id == job.Calculation.Meter.Id) == null)
							{
								var refreshJob = new RefreshTuningsJob(job.Calculation.Meter, PriorityType.Normal);
								jobsToAdd.Add(refreshJob);
							}
						}
						jobsToAdd.Add(job);
					}
				}

				_jobManager.Enqueue(jobsToAdd);
			}
			finally
			{
				_jobManager.Resume();
			}
		}

		/// <summary>
		/// Collects calculatable objects both before and after executing the jobs, so objects
		/// affected by the old state and by the new state both get their calculations reset.
		/// Recalculate jobs are made from the reset calculations and from those reported by
		/// ValidateCalculations.
		/// </summary>
		private void ProcessJobsInternalDoWork(IList<IJob> jobs, ExecutionContext context, out IList<IRecalculateJob> recalculateJobs)
		{
			JobHelpers.ParseJobs(jobs, context);

			// The comparer merges an object found in both collection passes into one set entry.
			ISet<ICalculatableObject> currentCalculatableObjects = new HashSet<ICalculatableObject>(DataObjectEqualityComparer.Default);
			JobHelpers.GetCalculatableObjects(jobs, context, currentCalculatableObjects);

			foreach (IJob job in jobs)
			{
				job.Execute(context);
			}

			// ToList copies the matches first, because removing from the HashSet while enumerating
			// it would throw. Manual-entry objects from the first pass are dropped here.
			foreach (ICalculatableObject calculableObject in currentCalculatableObjects.Where(x => x.DataObjectType == DataObjectType.ManualEntryEnergy || x.DataObjectType == DataObjectType.ManualEntryProduction).ToList())
			{
				currentCalculatableObjects.Remove(calculableObject);
			}

			// This second pass can add manual-entry objects back, which is why the job lists below
			// filter them out again.
			JobHelpers.GetCalculatableObjects(jobs, context, currentCalculatableObjects);

			IEnumerable<Model.Calculation> newcalculations = JobHelpers.ResetCalculations(currentCalculatableObjects, context);

			var newJobs = newcalculations.Select<Model.Calculation, IRecalculateJob>(x => x.CreateRecalculateJob(PriorityType.Low)).Where(x => x.Calculation.DataObjectType != DataObjectType.ManualEntryEnergy && x.Calculation.DataObjectType != DataObjectType.ManualEntryProduction).ToList();
			var calculationsToRemove = JobHelpers.ValidateCalculations(context, false).Where(x => x.DataObjectType != DataObjectType.ManualEntryEnergy && x.DataObjectType != DataObjectType.ManualEntryProduction);
			// Both sources get low priority and the same manual-entry filter, and are concatenated
			// without removing duplicates.
			recalculateJobs = newJobs.Concat(calculationsToRemove.Select<Model.Calculation, IRecalculateJob>(x => x.CreateRecalculateJob(PriorityType.Low)).Where(x => x.Calculation.DataObjectType != DataObjectType.ManualEntryEnergy && x.Calculation.DataObjectType != DataObjectType.ManualEntryProduction)).ToList();
		}

		/// <summary>
		/// Returns null on success or the exception message on failure. The exception is not
		/// rethrown, so callers must check the returned string.
		/// </summary>
		public string JustSaveEntity(object entity)
		{
			try
			{
				var job = new SaveUpdateJob(entity, PriorityType.Normal);
				_transactionalWorker.DoWork(context => { job.Execute(context); });
				return null;
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		public double GetSiteCurrentFloorArea(Site site)
		{
			// Local current time is used as the effective date. If the query returns no row, or
			// its SquareArea is null, the method returns 0.
			DateTime date = DateTime.Now;

			var q = new SquareAreaQuery
			{
				EffectiveDate = date,
				Level = Level.Site,
				LevelFilter = { Level = Level.Site, Ids = { site.Id } },
			};

			// SingleOrDefault throws if the query yields more than one row.
			using (var connection = _database.OpenConnection())
				return connection.Query<SquareAreaQuery.Row>(q.BuildSql()).SingleOrDefault()?.SquareArea ?? 0;
		}

		public IList<Project> GetAllProjects()
		{
			// The session is disposed before the list is returned, so the entities are detached
			// and lazy associations that were not loaded cannot be fetched from them afterwards.
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<Project>().ToList();
				return res;
			}
		}

		public Project GetProjectById(long projectId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				// Returns null when no project has this id.
				var res = ns.Query<Project>().Where(x => x.Id == projectId).SingleOrDefault();
				return res;
			}
		}

		public IList<ColorSettings> GetColorSettings()
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<ColorSettings>().ToList();
				return res;
			}
		}

		public IList<ColorSettings> GetColorSettings(ColorItemType colorItemType)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<ColorSettings>().Where(x => x.ColorItemType == colorItemType).ToList();
				return res;
			}
		}

		public Site GetSiteById(long siteId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				// Project is fetched eagerly so that site.Project stays readable after the session
				// is closed.
				var res = ns.QueryOver<Site>()
					.Fetch(o => o.Project).Eager
					.Where(x => x.Id == siteId).SingleOrDefault();

				return res;
			}
		}

		public Area GetAreaById(long areaId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<Area>().Where(x => x.Id == areaId).SingleOrDefault();
				return res;
			}
		}

		public IList<ProjectNoteItem> GetProjectNoteItemsByProjectId(long projectId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<ProjectNoteItem>().Where(x => x.Project.Id == projectId).ToList();
				return res;
			}
		}

		public IList<MeterNoteItem> GetMeterNoteItemsByProjectId(long meterId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				// The parameter is matched against Meter.Id.
				var res = ns.Query<MeterNoteItem>().Where(x => x.Meter.Id == meterId).ToList();
				return res;
			}
		}

		public IList<ProjectEventItem> GetProjectEventItemsByProjectId(long projectId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<ProjectEventItem>().Where(x => x.Project.Id == projectId).ToList();
				return res;
			}
		}

		public IList<SiteEventItem> GetSiteEventItemsBySiteId(long siteId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<SiteEventItem>().Where(x => x.Site.Id == siteId).ToList();
				return res;
			}
		}

		public IList<AreaEventItem> GetAreaEventItemsByAreaId(long areaId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<AreaEventItem>().Where(x => x.Area.Id == areaId).ToList();
				return res;
			}
		}

		public IList<MeterEventItem> GetMeterEventItemsByMeterId(long meterId)
		{
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var res = ns.Query<MeterEventItem>().Where(x => x.Meter.Id == meterId).ToList();
				return res;
			}
		}

		/// <summary>
		/// Sites are loaded without filtering by the event's project. Each flag is set on the first
		/// match at its level, and the method returns as soon as all three flags are true.
		/// </summary>
		public void EventExistsInChilds(ProjectEventItem projectEventItem, out bool ExistsInSites, out bool ExistsInAreas, out bool ExistsInMeters)
		{
			ExistsInSites = false;
			ExistsInAreas = false;
			ExistsInMeters = false;
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				var sites = ns.Query<Site>().ToList();
				foreach (Site site in sites)
				{
					if (site.EventItems.Any(x => x.SameAs(projectEventItem)))
					{
						ExistsInSites = true;
						if (ExistsInAreas && ExistsInMeters)
							return;
					}

					var areas = ns.Query<Area>().Where(x => x.Site.Id == site.Id).ToList();
					foreach (Area area in areas)
					{
						if (area.EventItems.Any(x => x.SameAs(projectEventItem)))
						{
							ExistsInAreas = true;
							if (ExistsInSites && ExistsInMeters)
								return;
						}

						// Meters are no longer queried once a meter match has been found. The
						// break ends only the current area's meter scan, so the areas are still
						// checked.
						if (!ExistsInMeters)
						{
							var meters = ns.Query<Meter>().Where(x => x.Area == area).ToList();
							foreach (Meter meter in meters)
							{
								if (meter.EventItems.Any(x => x.SameAs(projectEventItem)))
								{
									ExistsInMeters = true;
									if (ExistsInAreas && ExistsInSites)
										return;
									break;
								}
							}
						}
					}
				}
			}
		}

		public void EventExistsInChilds(SiteEventItem siteEventItem, out bool ExistsInAreas, out bool ExistsInMeters)
		{
			ExistsInAreas = false;
			ExistsInMeters = false;
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				// Only areas of the event's own site are searched.
				var areas = ns.Query<Area>().Where(x => x.Site.Id == siteEventItem.Site.Id).ToList();
				foreach (Area area in areas)
				{
					if (area.EventItems.Any(x => x.SameAs(siteEventItem)))
					{
						ExistsInAreas = true;
						if (ExistsInMeters)
							return;
					}

					if (!ExistsInMeters)
					{
						var meters = ns.Query<Meter>().Where(x => x.Area == area).ToList();
						foreach (Meter meter in meters)
						{
							if (meter.EventItems.Any(x => x.SameAs(siteEventItem)))
							{
								ExistsInMeters = true;
								// If no area has matched yet, the meter scan stops but the area
								// scan continues. Otherwise both flags are true and the method
								// returns.
								if (!ExistsInAreas)
								{
									break;
								}
								return;
							}
						}
					}
				}
			}
		}

		public void EventExistsInChilds(AreaEventItem areaEventItem, out bool ExistsInMeters)
		{
			ExistsInMeters = false;
			using (var ns = this._database.SessionFactory.OpenSession())
			{
				// Stops at the first meter in the event's area that holds a matching event.
				var meters = ns.Query<Meter>().Where(x => x.Area.Id == areaEventItem.Area.Id).ToList();
				foreach (Meter meter in meters)
				{
					if (meter.EventItems.Any(x => x.SameAs(areaEventItem)))
					{
						ExistsInMeters = true;
						return;
					}
				}
			}
		}

	}
}
