/*
 * Several queueable jobs that each open an NHibernate session on the context's connection and then
 * read or write entities through it. RefreshTuningsJob brings a meter's tunings into line with its
 * current TOU types and periods in one transaction. It then resets the default bill counts and
 * recomputes the base-load coefficient of untouched default tunings. MeterSaveOrUpdateJob and
 * SaveJob persist one entity in a single transaction, and the two recalculate jobs run a processor
 * by id and log the elapsed time. SaveUpdateDataJobStub carries an entity and a priority but does
 * no work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Message;
using Sytebex.Data.Model;
using Sytebex.Data.Processor;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Transform;
using Newtonsoft.Json;

namespace Sytebex.Data.Jobs
{
	/// <summary>
	/// Its fields are filled during Execute and read by the Adjust helpers, so they only hold
	/// meaningful values while one Execute call is running.
	/// </summary>
	public class RefreshTuningsJob : IRecordJob, IEntityJob, IJob
	{
		private Meter meter;

		/// <summary>
		/// Set inside Execute's using block; the helpers use it, so they must run before that block
		/// disposes the session.
		/// </summary>
		private ISession session;

		/// <summary>
		/// Holds the stored tunings that pass the filter plus newly created ones; any stored tuning
		/// not in this list is deleted.
		/// </summary>
		private IList<Tuning> tunings;

		/// <summary>
		/// All of the meter's bills ordered by EndDate, so bill number n is at index n - 1.
		/// </summary>
		private IList<Bill> bills;

		/// <summary>
		/// The bills inside the current tuning window, computed by AdjustDefaultTuneBillsNumber and
		/// reused by the coefficient step.
		/// </summary>
		private IList<Bill> tuningBills;

		private ProjectSettings projectSettings;

		private List<TuningType> tuningTypes;

		public PriorityType Priority { get; set; }

		public object Entity => meter;

		public IRecord Record => meter;

		public Meter Meter => meter;

		public JobType JobType => JobType.Save;

		public RefreshTuningsJob(Meter _meter, PriorityType priority = PriorityType.Normal)
		{
			meter = _meter;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (ISession session = this.session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				// Reloading through this session attaches the meter, so Tunings, MeterTouTypes and
				// the later SaveOrUpdate all go through the same session.
				meter = session.Load<Meter>(meter.Id);
				tunings = new List<Tuning>();
				// Expects a single ProjectSettings row; SingleOrDefault throws when there are
				// several.
				projectSettings = session.Query<ProjectSettings>().SingleOrDefault();
				// PreRetrofit is always tuned. With PreAndPostRetrofit and Year1 tuning both on,
				// the list becomes PreRetrofit, PostRetrofit and Year1Baseline.
				tuningTypes = new List<TuningType> { TuningType.PreRetrofit };
				if (projectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit)
				{
					tuningTypes.Add(TuningType.PostRetrofit);
				}
				if (meter.IsUsingYear1Tuning)
				{
					tuningTypes.Add(TuningType.Year1Baseline);
				}
				using (ITransaction transaction = session.BeginTransaction())
				{
					foreach (Tuning tuning in meter.Tunings)
					{
						// A stored tuning is kept only if its TOU type is applicable and present
						// on the meter with at least one period. Year1Baseline tunings are kept only while
						// the meter uses Year1 tuning. The period must be one the meter currently
						// tunes: SumMax when tuning by summed TOU, otherwise one of the type's own
						// periods.
						if (tuning.TouType != TouType.PF && meter.MeterTouTypes.ContainsKey(tuning.TouType) && meter.MeterTouTypes[tuning.TouType].TouPeriodCount() != 0 && (meter.IsUsingYear1Tuning || tuning.TuningType != TuningType.Year1Baseline) && (!meter.IsTuneBySumTou ? meter.MeterTouTypes[tuning.TouType].GetTouPeriods(true).Contains(tuning.TouPeriod) : new List<TouPeriod> { TouPeriod.SumMax }.Contains(tuning.TouPeriod)))
						{
							tunings.Add(tuning);
						}
					}
					// Adds the missing tunings for each tuning type × non-PF TOU type with periods
					// × period. With two such TOU types, summed-TOU tuning and two tuning types,
					// at most four tunings result, each using SumMax.
					foreach (TuningType tuningType in tuningTypes)
					{
						foreach (MeterTouType meterTouType in from x in meter.MeterTouTypes
							where x.Value.TouPeriodCount() > 0
							select x.Value)
						{
							if (meterTouType.TouType == TouType.PF)
							{
								continue;
							}
							IEnumerable<TouPeriod> enumerable = (meter.IsTuneBySumTou ? new List<TouPeriod> { TouPeriod.SumMax } : meterTouType.GetTouPeriods(true));
							foreach (TouPeriod touPeriod in enumerable)
							{
								// Only kept tunings are checked here, so a stored tuning that
								// failed the filter is replaced by a fresh default rather than
								// reused.
								if (!tunings.Any((Tuning x) => x.TuningType == tuningType && x.TouType == meterTouType.TouType && x.TouPeriod == touPeriod))
								{
									Tuning tuning2 = new Tuning
									{
										Meter = meter,
										TuningType = tuningType,
										TouType = meterTouType.TouType,
										TouPeriod = touPeriod
									};
									// A new tuning starts with exactly one Baseload member.
									// The default-bill and base-load steps below treat a single
									// member as a default tuning they may overwrite.
									tuning2.TuningEquationMembers.Add(new TuningEquationMember
									{
										TuningEquationMemberKind = TuningEquationMemberKind.Baseload,
										Tuning = tuning2
									});
									tunings.Add(tuning2);
								}
							}
						}
					}
					// Deletes stored tunings that failed the filter, in the same transaction as
					// the saves below.
					foreach (Tuning item in from x in meter.Tunings
						where !tunings.Contains(x)
						select x)
					{
						session.Delete(item);
					}
					// Members are saved one by one after their tuning so that new default members
					// are persisted too.
					foreach (Tuning tuning2 in tunings)
					{
						session.SaveOrUpdate(tuning2);
						foreach (TuningEquationMember tuningEquationMember in tuning2.TuningEquationMembers)
						{
							session.SaveOrUpdate(tuningEquationMember);
						}
					}
					// Committed before the adjustment steps, which write through Flush outside
					// this transaction.
					transaction.Commit();
				}
				// Order matters: this call fills bills and tuningBills, and
				// AdjustDefaultBaseLoadCoefficients reads both.
				AdjustDefaultTuneBillsNumber();
				AdjustDefaultBaseLoadCoefficients();
			}
		}

		private void AdjustDefaultTuneBillsNumber()
		{
			// The left join on BillItems repeats each bill once per item; DistinctRootEntity
			// collapses them back to one Bill each.
			bills = session.QueryOver<Bill>().Where((Bill x) => x.Meter.Id == meter.Id).OrderBy((Bill x) => x.EndDate).Asc.Left.JoinQueryOver<BillItem>((Bill x) => x.BillItems)
				.TransformUsing(Transformers.DistinctRootEntity)
				.OrderBy((BillItem x) => x.TouType)
				.Asc.List();
			// Clamped so that Skip below never receives a negative count.
			if (meter.TuningStartBillNumber < 1)
			{
				meter.TuningStartBillNumber = 1;
			}
			tuningBills = bills.Skip(meter.TuningStartBillNumber - 1).ToList();
			// The window starts at the first tuning bill's StartDate, or at meter.FirstBillDate
			// when there are none. Bills whose EndDate is 380 days or more after that start are
			// dropped.
			DateTime firstBillDate = ((tuningBills.Count <= 0) ? meter.FirstBillDate : tuningBills.First().StartDate);
			tuningBills = (from x in tuningBills
				where x.EndDate.Subtract(firstBillDate).TotalDays < 380.0
				select x).ToList();
			// Set when a meter field changes, so the meter is saved and flushed only then.
			bool flag = false;
			// The bill count is reset only for an automatic, open PreRetrofit tuning that either still holds
			// its default single member while every bill falls in the window, or has fewer bills
			// than the minimum. The result is never below MinimumBillsToTune.
			if (meter.TuningStartBillNumber <= 1 && !meter.IsTuningClosed && ((tunings.Any((Tuning x) => x.TuningType == TuningType.PreRetrofit && !x.IsManual && !x.TuningClosed && x.TuningEquationMembers.Count == 1) && bills.Count == tuningBills.Count) || (tunings.Any((Tuning x) => x.TuningType == TuningType.PreRetrofit && !x.IsManual && !x.TuningClosed) && meter.TuningNumberOfBills < TuningConstants.MinimumBillsToTune)))
			{
				meter.TuningNumberOfBills = Math.Max(TuningConstants.MinimumBillsToTune, tuningBills.Count);
				flag = true;
			}
			if (projectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit)
			{
				// Same rule for PostRetrofit on the Tuning2 fields, but it counts the window built
				// from TuningStartBillNumber.
				if (meter.Tuning2StartBillNumber <= 1 && !meter.IsTuningClosed && ((tunings.Any((Tuning x) => x.TuningType == TuningType.PostRetrofit && !x.IsManual && !x.TuningClosed && x.TuningEquationMembers.Count == 1) && bills.Count == tuningBills.Count) || (tunings.Any((Tuning x) => x.TuningType == TuningType.PostRetrofit && !x.IsManual && !x.TuningClosed) && meter.Tuning2NumberOfBills < TuningConstants.MinimumBillsToTune)))
				{
					if (meter.Tuning2StartBillNumber < 1)
					{
						meter.Tuning2StartBillNumber = 1;
					}
					meter.Tuning2NumberOfBills = Math.Max(TuningConstants.MinimumBillsToTune, tuningBills.Count);
					flag = true;
				}
			}
			else if (meter.Tuning2StartBillNumber <= 1 && !meter.IsTuningClosed && ((tunings.Any((Tuning x) => x.TuningType == TuningType.Year1Baseline && !x.IsManual && !x.TuningClosed && x.TuningEquationMembers.Count == 1) && bills.Count == tuningBills.Count) || (tunings.Any((Tuning x) => x.TuningType == TuningType.Year1Baseline && !x.IsManual && !x.TuningClosed) && meter.Tuning2NumberOfBills < TuningConstants.MinimumBillsToTune)))
			{
				// Year1Baseline starts on the bill after the PreRetrofit range. A start of 1 with 12 bills
				// gives 13. Its 380-day window is measured from the day after the last PreRetrofit
				// bill.
				meter.Tuning2StartBillNumber = meter.TuningStartBillNumber + meter.TuningNumberOfBills;
				// Taken from the PreRetrofit window before tuningBills is replaced below; for
				// example, a last bill ending on the 31st gives a start on the 1st of the next
				// month.
				firstBillDate = ((tuningBills.Count <= 0) ? meter.FirstBillDate : tuningBills.Last().EndDate.AddDays(1.0));
				tuningBills = bills.Skip(meter.Tuning2StartBillNumber - 1).ToList();
				tuningBills = (from x in tuningBills
					where x.EndDate.Subtract(firstBillDate).TotalDays < 380.0
					select x).ToList();
				meter.Tuning2NumberOfBills = Math.Max(TuningConstants.MinimumBillsToTune, tuningBills.Count);
				flag = true;
			}
			// The flush writes the meter outside any transaction.
			if (flag)
			{
				session.SaveOrUpdate(meter);
				session.Flush();
			}
		}

		private void AdjustDefaultBaseLoadCoefficients()
		{
			// The coefficient is only refit when the tuning covers the whole window from bill 1.
			// If the Year1Baseline branch ran, tuningBills is that second window at this point.
			if (meter.TuningStartBillNumber == 1 && meter.TuningNumberOfBills == tuningBills.Count)
			{
				AdjustDefaultBaseLoadCoefficients(TuningType.PreRetrofit);
			}
			if (projectSettings.BaselineMethod == BaselineMethod.PreAndPostRetrofit && meter.Tuning2StartBillNumber == 1 && meter.Tuning2NumberOfBills == tuningBills.Count)
			{
				AdjustDefaultBaseLoadCoefficients(TuningType.PostRetrofit);
			}
		}

		private void AdjustDefaultBaseLoadCoefficients(TuningType tuningType)
		{
			// Queried only to find the DisplayUnit of each tuning's TOU type.
			IList<MeterTouType> list = session.QueryOver<MeterTouType>().Where((MeterTouType m) => m.Meter.Id == meter.Id).TransformUsing(Transformers.DistinctRootEntity)
				.List();
			IEnumerable<long> tuningBillIds = tuningBills.Select((Bill x) => x.Id);
			if (meter.IsTuningClosed)
			{
				return;
			}
			// Only automatic, open tunings that still hold their single default member are
			// rewritten; manual or edited ones keep their coefficient.
			foreach (Tuning item in tunings.Where((Tuning x) => x.TuningType == tuningType && !x.IsManual && !x.TuningClosed && x.TuningEquationMembers.Count == 1))
			{
				Unit displayUnit = (list?.SingleOrDefault((MeterTouType x) => x.TouType == item.TouType)).DisplayUnit;
				// ExcludedBillsJson is a JSON array of bill ids; null or empty means no bill is
				// excluded.
				List<long> excludedBillIds = (string.IsNullOrEmpty(item.ExcludedBillsJson) ? new List<long>() : JsonConvert.DeserializeObject<List<long>>(item.ExcludedBillsJson));
				List<long> result = tuningBillIds.Where((long x) => !excludedBillIds.Contains(x)).ToList();
				if (result.Count > 0)
				{
					// The design matrix has a single column of 1.0, so the fit yields one constant
					// term per tuning.
					double[] array = new double[1];
					double[] array2 = new double[result.Count];
					double[,] array3 = new double[result.Count, 1];
					for (int i = 0; i < result.Count; i++)
					{
						Bill bill = bills.FirstOrDefault((Bill x) => x.Id == result[i]);
						// A row whose bill is not found stays all zeros.
						if (bill != null)
						{
							double days = GetDays(bill, item.TouType);
							// Missing usage counts as 0. A consumption bill running from the 1st
							// to the 30th with 600 units gives 30 days and 20 per day.
							array2[i] = (bill.GetUsage(item.TouType, item.TouPeriod) ?? 0.0).ConvertTo(displayUnit) / days;
							array3[i, 0] = 1.0;
						}
					}
					array = TuningCalculator.CalculateCoefficients(array2, array3);
					if (TuningCalculator.CalculationKind == TuningCalculationKind.DivideByDays)
					{
						// DivideByDays calculation adds a daily factor on top of the fitted constant.
						array[0] += TuningCalculator.CalculateDailyFactor(array, array2, array3);
					}
					item.TuningEquationMembers[0].RegressionCoefficient = array[0];
				}
				else
				{
					// When every window bill is excluded, the coefficient is reset to 0.
					item.TuningEquationMembers[0].RegressionCoefficient = 0.0;
				}
				session.SaveOrUpdate(item.TuningEquationMembers[0]);
				// Each tuning's member is flushed as soon as it is updated.
				session.Flush();
			}
		}

		private double GetDays(Bill bill, TouType touType)
		{
			if (touType == TouType.Consumption)
			{
				// Both end dates count, so a bill from the 1st to the 30th has 29 + 1 = 30 days.
				return (bill.EndDate - bill.StartDate).TotalDays + 1.0;
			}
			if (touType == TouType.Demand)
			{
				// Demand is not spread over days, so the usage is used as is.
				return 1.0;
			}
			return 0.0;
		}
	}
	/// <summary>
	/// Delegates the write to the meter's own SaveOrUpdate extension inside one committed
	/// transaction.
	/// </summary>
	public class MeterSaveOrUpdateJob : IEntityJob, IJob
	{
		private readonly Meter _meter;

		public object Entity => _meter;

		public PriorityType Priority { get; set; }

		public JobType JobType => JobType.SaveUpdateData;

		public MeterSaveOrUpdateJob(Meter meter, PriorityType priority = PriorityType.Normal)
		{
			_meter = meter;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (ISession session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (ITransaction transaction = session.BeginTransaction())
				{
					_meter.SaveOrUpdate(session);
					transaction.Commit();
				}
			}
		}
	}
	/// <summary>
	/// Recalculates one area by id through AreaProcessor, using the project's normalization method.
	/// </summary>
	public class RecalculateAreaJob : RecalculateJob<Area>
	{
		private readonly long _areaId;

		public RecalculateAreaJob(long areaId, PriorityType priority = PriorityType.Normal, bool skipCalculated = false)
			: base(DataObjectType.Area, areaId, priority, skipCalculated)
		{
			_areaId = areaId;
		}

		protected override void ExecuteInner(ExecutionContext context)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			using (ISession session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				// Manual flush mode keeps this session from writing anything; it is only used to
				// read the area and its settings.
				session.FlushMode = FlushMode.Manual;
				Area area = session.Get<Area>(_areaId);
				if (area != null)
				{
					// AreaProcessor is given only the context and the id and works apart from this
					// session; only the normalization method is passed from here.
					ProjectSettings projectSettings = area.Site.Project.ProjectSettings;
					new AreaProcessor
					{
						NormalizationMethods = new List<NormalizationMethod> { projectSettings.NormalizationMethod }
					}.Calculate(context, _areaId);
					// Detaches everything loaded here before the timing is logged.
					session.Clear();
					stopwatch.Stop();
					Console.WriteLine("Area {0}(AreaId = {1}) processed in {2} ms", area.Name, _areaId, stopwatch.Elapsed.TotalMilliseconds);
				}
			}
		}

		public override string ToString()
		{
			return $"Recalculate area Id={_areaId}";
		}
	}
	/// <summary>
	/// Recalculates one meter's tuning statistics and then its data, and reports a status change.
	/// </summary>
	public class RecalculateMeterJob : RecalculateJob<Meter>
	{
		private readonly long _meterId;

		public RecalculateMeterJob(long meterId, PriorityType priority = PriorityType.Normal, bool skipCalculated = false)
			: base(DataObjectType.Meter, meterId, priority, skipCalculated)
		{
			_meterId = meterId;
		}

		protected override void ExecuteInner(ExecutionContext context)
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			using (ISession session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				session.FlushMode = FlushMode.Manual;
				Meter meter = session.Load<Meter>(_meterId);
				if (meter != null)
				{
					// Captured before processing so that a change can be detected afterwards.
					Status status = meter.Status;
					// Reads the navigation chain while the session is open and discards the value.
					_ = meter.Area.Site.Project.ProjectSettings;
					// Tuning statistics are recalculated before MeterProcessor runs.
					new RecalculateTuningStatisticsJob(_meterId).Execute(context);
					new MeterProcessor().Calculate(context, _meterId);
					// Compares the captured status with meter.Status and sends MeterStatusChanged
					// only when they differ.
					if (status != meter.Status)
					{
						Messages.Event.MeterStatusChanged.Send(new MeterStatusChangedMessage
						{
							MeterId = meter.Id,
							Status = meter.Status
						});
					}
					session.Clear();
					stopwatch.Stop();
					Console.WriteLine("Meter {0}(MeterId = {1}) processed in {2} ms", meter.Name, _meterId, stopwatch.Elapsed.TotalMilliseconds);
				}
			}
		}

		public override string ToString()
		{
			return $"Recalculate meter Id={_meterId}";
		}
	}
	/// <summary>
	/// Persists the entity with Session.Save in its own transaction, as an insert rather than
	/// SaveOrUpdate.
	/// </summary>
	public class SaveJob : IEntityJob, IJob
	{
		private readonly object _entity;

		public PriorityType Priority { get; set; }

		public object Entity => _entity;

		public JobType JobType => JobType.Save;

		public SaveJob(object entity, PriorityType priority = PriorityType.Normal)
		{
			_entity = entity;
			Priority = priority;
		}

		public void Execute(ExecutionContext context)
		{
			using (ISession session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
			{
				using (ITransaction transaction = session.BeginTransaction())
				{
					session.Save(_entity);
					transaction.Commit();
				}
			}
		}
	}
	/// <summary>
	/// Execute is empty, so running this job changes nothing; it only exposes its entity, its
	/// priority and JobType SaveUpdateData.
	/// </summary>
	public class SaveUpdateDataJobStub<T> : IEntityJob, IJob
	{
		public PriorityType Priority { get; set; }

		public object Entity { get; }

		public JobType JobType => JobType.SaveUpdateData;

		public void Execute(ExecutionContext context)
		{
		}

		public SaveUpdateDataJobStub(T entity, PriorityType priority = PriorityType.Normal)
		{
			Entity = entity;
			Priority = priority;
		}
	}
}
