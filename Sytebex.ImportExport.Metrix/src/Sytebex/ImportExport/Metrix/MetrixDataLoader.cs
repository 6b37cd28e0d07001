/*
 * Reads a Metrix project through its COM library and copies it into the NHibernate database in one
 * transaction: project settings first, then for each site its weather, areas, variables and
 * meters, and for each meter its bills, regression tunings, measures, modifications and degree-day
 * method. ProjectPath must be set first, because setting it creates the COM instance and records
 * its unit system. Load then opens the session that every import helper shares through _session.
 * Each site, area, variable, meter, bill, measure and modification is imported inside its own try
 * block, so a failure records a line in the fail list and the import moves on. After commit, any
 * recorded failures are written to a text file beside the project file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using MetrixCom;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.BusinessLogic.Helpers;
using Sytebex.BusinessLogic.Tuning;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Services;
using Newtonsoft.Json;
using NHibernate;
using NHibernate.Linq;

namespace Sytebex.ImportExport.Metrix
{
	using Sytebex.Data.Model;

	/// <summary>
	/// Implements IDataLoader for Metrix files. An instance keeps the COM handle, the session, the
	/// loaded project and the unit tables in fields between calls, so two Load calls running at
	/// once on one instance would share and overwrite them.
	/// </summary>
	public class MetrixDataLoader : IDataLoader
	{
		#region Private Member Variables

		/// <summary>
		/// COM handle to the Metrix application. It stays null until ProjectPath is set, so a Load
		/// before that throws at the first _mx access, before anything is committed.
		/// </summary>
		private MetrixCom.Metrix _mx;
		private string _projectPath;
		/// <summary>
		/// Session of the running Load, used by every import helper. It is only valid inside Load's
		/// using block.
		/// </summary>
		private ISession _session;
		private Project _project;

		/// <summary>
		/// All unit rows, read once per Load and searched by name or symbol when bill units are
		/// matched.
		/// </summary>
		private IList<Unit> _allUnits;
		/// <summary>
		/// The same units keyed by CommonUnitId for direct lookups. Looking up an id with no row
		/// throws KeyNotFoundException, which the caller's catch turns into a fail-list entry.
		/// </summary>
		private Dictionary<CommonUnitId, Unit> _units;
		/// <summary>
		/// Messages for objects that failed to import, formatted as "Type: details". The list is
		/// cleared at the start of each Load and written out by SaveFailList.
		/// </summary>
		private readonly List<string> _failList;

		/// <summary>
		/// Unit system the COM instance had when the file was loaded, kept so ImportProjectData can
		/// put it back after a forced switch.
		/// </summary>
		private MetrixCom.MetrixUnits _origMxUnitSystem;
		/// <summary>
		/// Gates the unit restore in ImportProjectData's finally block. It is reset to false at the
		/// start of each import.
		/// </summary>
		private bool mxUnitSystemChanged;

		/// <summary>
		/// Meters of the current area, grouped by the degree-day method FindDDCalculationMethod
		/// picked for them. It is rebuilt for every area, so AssignDDCalcMethodToMeters never mixes
		/// meters of different areas.
		/// </summary>
		private Dictionary<DDCalculationMethod, List<Meter>> metersByMethod;

		#endregion Private Member Variables

		#region Construction

		public MetrixDataLoader()
		{
			_failList = new List<string>();
			// A null target means the import adopts whatever unit system the Metrix file uses.
			TargetUnitSystem = null;
		}

		#endregion Construction

		#region IDataLoader Implementation

		/// <summary>
		/// Setting the path has side effects: it creates a fresh COM instance, loads the file into
		/// it and records its unit system. Assigning again replaces the previous instance, so the
		/// path must be set before Load and set again for each file.
		/// </summary>
		public string ProjectPath
		{
			get { return _projectPath; }
			set
			{
				_projectPath = value;
				_mx = new MetrixCom.Metrix();
				_mx.Projects.LoadFromFile(_projectPath);

				_origMxUnitSystem = _mx.Units;
			}
		}

		/// <summary>
		/// Null until it is set, or until ImportUnitSystem fills it from the file. After
		/// ImportUnitSystem runs it is never null, and the .Value reads in ImportMeters and
		/// GetTuningEquation's callers rely on that.
		/// </summary>
		public UnitSystem? TargetUnitSystem { get; set; }

		/// <summary>
		/// Bulk-deletes every Area row and then every Site row in its own transaction, using HQL so
		/// no entities are loaded. Areas go first because each Area points to its Site.
		/// </summary>
		public void EraseDefaultProjectStructure(INHibernateDatabase database)
		{
			// Remove default Project's empty Site, since we don't know in advance how many sites there will be in imported Project.
			using (IDbConnection connection = database.OpenConnection())
			using (IDbTransaction tx = connection.BeginTransaction())
			{
				// The session is opened on the connection that owns tx, so both deletes commit or
				// roll back together.
				using (ISession session = database.SessionFactory.OpenSession(connection))
				{
					session.CreateQuery("DELETE FROM Area").ExecuteUpdate();
					session.CreateQuery("DELETE FROM Site").ExecuteUpdate();
				}
				tx.Commit();
			}
		}

		/// <summary>
		/// Runs the whole import in one transaction. If the database holds no Project, the method
		/// returns before Commit, so the transaction is disposed uncommitted and no fail file is
		/// written. SingleOrDefault throws if there is more than one Project.
		/// </summary>
		public void Load(INHibernateDatabase database)
		{
			using (IDbConnection connection = database.OpenConnection())
			using (IDbTransaction tx = connection.BeginTransaction())
			{
				using (ISession session = database.SessionFactory.OpenSession(connection))
				{
					// Cleared here so a second Load on the same instance reports only its own
					// failures.
					_failList.Clear();

					// Stored in the field so the import helpers, which take no session parameter,
					// all write through this one session.
					_session = session;

					_project = session.Query<Project>().SingleOrDefault();
					if (_project == null) return;

					// Units are read once up front. Every later conversion looks them up in these
					// two collections instead of querying the database again.
					_allUnits = _session.QueryOver<Unit>().List();
					_units = _allUnits.ToDictionary(x => (CommonUnitId) x.Id);

					ImportProjectData();

					// Pushes the imported entities to the database before the App row is saved.
					_session.Flush();

					// Save App Version into database
					var assemblyVersion = Assembly.GetEntryAssembly().GetName().Version;
					// The version text is Major.Build of the entry assembly, so assembly version
					// 4.2.1780.0 becomes "4.1780".
					var appVersion = new App
					{
						Id = 1,
						Version = string.Format("{0}.{1}", assemblyVersion.Major, assemblyVersion.Build)
					};
					_session.Save(appVersion);

					// Nothing written during the import becomes permanent until this commit. An
					// exception anywhere before it leaves the transaction uncommitted when the
					// using block disposes it.
					tx.Commit();

					// Written only after a successful commit, so the fail file describes an import
					// that was actually stored.
					SaveFailList();
				}
			}
		}

		#endregion IDataLoader Implementation

		#region Loader Functions

		/// <summary>
		/// Sets project-level data and then walks the site tree. The unit restore sits in a finally
		/// block so it also runs when one of the steps throws.
		/// </summary>
		private void ImportProjectData()
		{
			// Metrix collections here are indexed from 1, so Item(1) is the first project in the
			// loaded file.
			MetrixCom.Project mxProject = _mx.Projects.Item(1);

			// Reset before each import so a restore only follows a change made in this run.
			mxUnitSystemChanged = false;

			try
			{
				// Step 1. Import IsImportedFromMetrix flag
				_project.ProjectSettings.IsImportedFromMetrix = true;

				// Step 2. Import Unit system from project
				ImportUnitSystem();

				// Step 3. Import project tuning preferences
				_project.ProjectSettings.TuningPrefZeroNMBE = mxProject.GuaranteeZeroNetBias;
				_project.ProjectSettings.TuningMaxDeltaTDemand = mxProject.MaxDeltaTDemand;

				// Step 4. Import project period dates 
				_project.StartDate = mxProject.PerformancePeriodStart;
				_project.EndDate = mxProject.PerformancePeriodEnd;

				// An existing name and description are kept. Only an unnamed project takes them
				// from the file.
				if (_project.IsUnnamed())
				{
					_project.Name = mxProject != null ? mxProject.ProjectName : "New Project";
					_project.Description = mxProject != null ? mxProject.Description : "New project description";
				}

				_session.SaveOrUpdate(_project);

				// Step 5. Import Sites (weather, areas, variables, meters, bills, tunings, measures, modifications, exclusions)
				// Note: Areas are parents of Variables, Meters ...
				// Note: Meters are parents of Bills, Tunings, Measures, Modifications, Exclusions
				// Note: Measures are parents of MeasureItems and Modifications are parents of ModificationItems
				ImportSites();
			}
			finally
			{
				// Step Z. Restore Metrix original unit system 
				if (mxUnitSystemChanged)
				{
					// Putting the units back and calling UpdateAllUnits reconverts the loaded COM
					// project to its original units.
					_mx.Units = _origMxUnitSystem;
					_mx.Projects.UpdateAllUnits();
				}
			}
		}

		/// <summary>
		/// Chooses the unit system the data will be read in. With a target set, the COM project is
		/// switched to SI for Si and to English otherwise, and UpdateAllUnits reconverts its
		/// values, so every later read from Metrix comes back in the target units; a target of Ip
		/// with an SI file therefore switches the file to English. With no target, the file's
		/// system becomes the target: SI gives Si and anything else gives Ip. In both cases the
		/// project settings end up on the chosen system.
		/// </summary>
		private void ImportUnitSystem()
		{
			if (TargetUnitSystem != null)
			{
				_mx.Units = TargetUnitSystem.Value == UnitSystem.Si ? MetrixUnits.SI : MetrixUnits.English;
				_mx.Projects.UpdateAllUnits();
			}
			else
			{
				TargetUnitSystem = _mx.Units == MetrixUnits.SI ? UnitSystem.Si : UnitSystem.Ip;
			}

			_project.ProjectSettings.UnitSystem = TargetUnitSystem.Value;
			_project.ProjectSettings.SetUnitSystem(_project.ProjectSettings.UnitSystem);
		}

		/// <summary>
		/// Builds one Site per Metrix site. The project's Sites list is first replaced with a new
		/// empty list. Each site gets its weather before it is saved and its areas after, so areas
		/// are saved under a persisted parent. A site that throws is logged by name, and the loop
		/// continues with the next one.
		/// </summary>
		private void ImportSites()
		{
			MetrixCom.Project mxProject = _mx.Projects.Item(1);
			_project.Sites = new List<Site>();

			var mxSites = mxProject.Sites;

			foreach (MetrixCom.ISite mxSite in mxSites)
			{
				try
				{
					var site = new Site
					{
						Project = _project,
						Name = mxSite.SiteName,
						Description = mxSite.Description
					};
					// Weather is attached before Save so the site row is inserted with its weather
					// reference.
					ImportWeather(mxSite, site);

					_session.Save(site);

					ImportAreas(mxSite, site);
				}
				catch (Exception ex)
				{
					AddToFailList("Site", string.Format("{0} - Error Message: {1}", mxSite.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Links the site to a Weather row for the Metrix location, reusing an existing row with
		/// the same LocationId so sites sharing a location share one record. A new row gets one
		/// WeatherDay per calendar day of the history. Any exception is logged as a Weather failure
		/// and leaves site.Weather unset; the site itself is still saved by the caller.
		/// </summary>
		private void ImportWeather(MetrixCom.ISite mxSite, Site site)
		{
			var mxWether = mxSite.Weather;

			if (mxWether != null)
			{
				try
				{
					Weather weather = _session.QueryOver<Weather>()
						.Where(w => w.LocationId == mxWether.LocationId)
						.SingleOrDefault();

					if (weather == null)
					{
						weather = new Weather
						{
							LocationId = string.IsNullOrEmpty(mxWether.LocationId) ? string.Empty : mxWether.LocationId,
							Name = mxWether.Name,
							Description = mxWether.Description
						};

						var mxWeatherHistory = mxWether.WeatherHistory;

						// The history is copied only when its start year is after 1900 and it
						// starts before it ends; otherwise the Weather row is saved with no days.
						// A history running from 1 to 3 March yields three days, because the loop
						// includes the end date. A history whose start equals its end yields none.
						if (mxWeatherHistory.StartDate.Year > 1900 && mxWeatherHistory.StartDate < mxWeatherHistory.EndDate)
						{
							for (DateTime day = mxWeatherHistory.StartDate; day <= mxWeatherHistory.EndDate; day = day.AddDays(1))
							{
								// Temperatures are read in the units the COM project now uses.
								// They are therefore converted from Celsius when the target is Si
								// and from Fahrenheit otherwise.
								WeatherDay weatherDay = new WeatherDay
								{
									Date = day,
									Weather = weather,
									HighTemperature = TargetUnitSystem == UnitSystem.Si
										? UnitConversionHelpers.ConvertToDatabase(mxWeatherHistory.GetMaxTemp(day), _units[CommonUnitId.C])
										: UnitConversionHelpers.ConvertToDatabase(mxWeatherHistory.GetMaxTemp(day), _units[CommonUnitId.F]),
									LowTemperature = TargetUnitSystem == UnitSystem.Si
										? UnitConversionHelpers.ConvertToDatabase(mxWeatherHistory.GetMinTemp(day), _units[CommonUnitId.C])
										: UnitConversionHelpers.ConvertToDatabase(mxWeatherHistory.GetMinTemp(day), _units[CommonUnitId.F])
								};
								weather.WeatherDays.Add(day, weatherDay);
							}
						}

						weather.Save(_session);
					}

					site.Weather = weather;
				}
				catch (Exception ex)
				{
					AddToFailList("Weather", string.Format("{0}, Site:{1} - Error Meassge:{2}", mxWether.Name, mxSite.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Creates each Metrix area under the site, together with its history, variables and
		/// meters. Variables are imported before meters because GetTuningEquation links regression
		/// terms to the area's variables by position. A failing area is logged with its site name,
		/// and the next area is tried.
		/// </summary>
		private void ImportAreas(MetrixCom.ISite mxSite, Site site)
		{
			foreach (MetrixCom.IArea mxArea in mxSite.Areas)
			{
				try
				{
					var area = new Area
					{
						Site = site,
						Name = mxArea.AreaName,
						Description = mxArea.Description
					};

					_session.Save(area);
					site.Areas.Add(area);

					// Import Area History (Part Of Meter Ownership)
					for (int i = 1; i <= mxArea.AreaHistory.Count; i++)
					{
						// History items are read 1-based up to Count. Each becomes an
						// AreaHistoryItem with a period month taken from its date and a floor area
						// converted from square metres under Si, or from square feet otherwise.
						MetrixCom.AreaHistoryItem hItem = mxArea.AreaHistory.Item(i);
						AreaHistoryItem areaHistoryItem = new AreaHistoryItem
						{
							Area = area,
							EffectiveDate = hItem.Date,
							PeriodMonth = ModelHelpers.NewPeriodMonth(hItem.Date),
							PercentConditioned = hItem.ConditionedPercent,
							SquareArea = TargetUnitSystem == UnitSystem.Si
								? UnitConversionHelpers.ConvertToDatabase(hItem.TotalArea, _units[CommonUnitId.M2])
								: UnitConversionHelpers.ConvertToDatabase(hItem.TotalArea, _units[CommonUnitId.Ft2]),
							Comment = hItem.Comment
						};
						_session.Save(areaHistoryItem);
					}

					ImportVariables(mxArea, area);

					ImportMeters(mxArea, area);
				}
				catch (Exception ex)
				{
					AddToFailList("Area", string.Format("{0}, Site:{1} - Error Message: {2}", mxArea.AreaName, mxSite.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Creates a VariableDefinition for each Metrix variable, a VariableRegister for each dated
		/// history value, and a Variable linking the definition to the area. area.Variables is
		/// filled in Metrix order. A variable whose import throws is not added, so every later one
		/// shifts down a place in the positional match GetTuningEquation makes.
		/// </summary>
		private void ImportVariables(MetrixCom.IArea mxArea, Area area)
		{
			foreach (MetrixCom.Variable mxFac in mxArea.Variables)
			{
				try
				{
					VariableDefinition variableDefinition = new VariableDefinition
					{
						IsCalculated = false,
						Description = mxFac.Description,
						Abbreviation = mxFac.Abbreviation,
						Unit = mxFac.Units,
						Level = Level.Area,
						Project = _project,
						Name = mxFac.Name,
						FirstReadingStartDate = mxFac.VariableHistory.FirstDate,
						VariableRegisterItems = new List<VariableRegister>(),
						Variables = new List<Variable>()
					};

					_session.Save(variableDefinition);

					// Import Variable Register (Historyies)
					var dates = new List<DateTime>();
					// History is read 1-based. Items dated in or before 1900 are skipped. A date
					// already seen is logged as a duplicate and the first value is kept, while the
					// definition itself is still imported.
					for (int i = 1; i <= mxFac.VariableHistory.Count; i++)
					{
						MetrixCom.VariableHistoryItem varHItem = mxFac.VariableHistory.Item(i);
						if (varHItem.Date.Year > 1900)
						{
							if (!dates.Contains(varHItem.Date))
							{
								dates.Add(varHItem.Date);

								// The reporting month uses cutoff day 1 with a Starting cutoff.
								// This is the same call ImportBills makes, but ImportBills passes
								// the meter's own cutoff.
								DateTime reportingMonth = MetrixHelper.CalculateReportingMonth(varHItem.Date, 1, BillCutOffType.Starting);

								VariableRegister variableRegister = new VariableRegister
								{
									VariableDefinition = variableDefinition,
									EndDate = varHItem.Date,
									PeriodMonth = reportingMonth.ToPeriodMonth(),
									Value = varHItem.Value
								};

								_session.Save(variableRegister);
							}
							else
							{
								AddToFailList("Variable",
									string.Format("{0}, Area: {1}, Site: {2} - Error Meaasge: {3}",
										mxFac.Name,
										mxArea.AreaName,
										mxArea.Parent.SiteName,
										string.Format("Variable Register contains Period End date duplicates ({0})", varHItem.Date)));
							}
						}
					}

					Variable variable = new Variable
					{
						VariableAdjustments = new HashSet<VariableAdjustment>(),
						VariableDefinition = variableDefinition,
						Area = area
					};

					_session.Save(variable);

					area.Variables.Add(variable);
				}
				catch (Exception ex)
				{
					AddToFailList("Variable",
						string.Format("{0}, Area: {1}, Site: {2} - Error Meaasge: {3}", 
						mxFac.Name, 
						mxArea.AreaName, 
						mxArea.Parent.SiteName, 
						ex.Message));
				}
			}
		}

		/// <summary>
		/// Imports every meter of one area, then decides the area's degree-day methods. The steps
		/// inside the per-meter try follow a dependency order. TOU types come before bills and
		/// tunings, which read them. Tunings come before modifications, which mark Bill-Matching
		/// tunings, and before FindDDCalculationMethod, which reads their balance points. Saving
		/// comes before excluded bills, which record bill Ids. A meter that throws before
		/// FindDDCalculationMethod is logged and left out of metersByMethod.
		/// </summary>
		private void ImportMeters(MetrixCom.IArea mxArea, Area area)
		{
			// Reset for each area so the method decision covers only this area's meters.
			metersByMethod = new Dictionary<DDCalculationMethod, List<Meter>>();
			metersByMethod.Add(DDCalculationMethod.DegreeHours24, new List<Meter>());
			metersByMethod.Add(DDCalculationMethod.DailyDegreeDays, new List<Meter>());
			metersByMethod.Add(DDCalculationMethod.OptionDisabled, new List<Meter>());

			foreach (MetrixCom.IMeter mxMeter in mxArea.Meters)
			{
				try
				{
					// Step 1. Import Meter info
					var mxProject = _mx.Projects.Item(1);
					// The meter is fetched again by id from the project so its Utility and
					// MonthlyMinimums can be read.
					MetrixCom.Meter mxMeterLocal = mxProject.GetMeter(mxMeter.MeterId);
					// Single throws when no Utility row, or more than one, has the mapped utility
					// type, which fails this meter.
					Utility utility = _session.QueryOver<Utility>()
						.Where(u => u.UtilityType == UtilityHelpers.GetUtilityTypeByUtilityType((int)mxMeterLocal.Utility))
						.List().Single();

					// TargetUnitSystem is non-null by now because ImportUnitSystem filled it.
					Meter meter = area.NewMeter(utility, TargetUnitSystem.Value);
					meter.Name = mxMeter.MeterName;
					meter.Description = mxMeter.Description;
					meter.HasCredit = true;
					meter.HasTax = true;
					meter.HasMisc = true;
					meter.FirstBillDate = mxMeter.Bills.FirstDate;
					meter.TotalType = mxMeter.ManualTotal ? BillTotalType.Manual : BillTotalType.Calculated;

					// Both the single and the multiple utility-rate methods map to UtilityRate. A
					// method not listed here leaves PricingMode unchanged.
					if (mxMeter.CostCalculationMethod == MetrixCom.enumCalculationMethod.SingleUtilityRate)
						meter.PricingMode = PricingModeKind.UtilityRate;
					if (mxMeter.CostCalculationMethod == MetrixCom.enumCalculationMethod.AverageCost)
						meter.PricingMode = PricingModeKind.AverageUtility;
					if (mxMeter.CostCalculationMethod == MetrixCom.enumCalculationMethod.MultipleUtilityRate)
						meter.PricingMode = PricingModeKind.UtilityRate;
					if (mxMeter.CostCalculationMethod == MetrixCom.enumCalculationMethod.AverageTotalCost)
						meter.PricingMode = PricingModeKind.AverageTotal;

					// Falls back to the meter name when Metrix has no import meter name.
					meter.MeterNumber = !string.IsNullOrEmpty(mxMeter.ImportMeterName) ? mxMeter.ImportMeterName : meter.Name;
					meter.AccountNumber = mxMeter.ImportAccountNumber;

					meter.IsTuningClosed = true;
					meter.TuningStartBillNumber = mxMeter.MeterTuning.TuningPeriodStart;
					meter.TuningNumberOfBills = mxMeter.MeterTuning.TuningPeriodLength;
					// The scenario covers all bills, starting from bill 1. With no bills, both the
					// start and the count are 0.
					meter.ScenarioStartBillNumber = mxMeter.Bills.Count > 0 ? 1 : 0;
					meter.ScenarioNumberOfBills = mxMeter.Bills.Count;

					meter.BillCutoffManual = true;
					meter.BillCutoffDay = mxMeter.BillCutOffDay;
					meter.BillCutoffDayStart = mxMeter.BillCutOffType == BillCutOffType.Starting;


					// A per-meter MaxDeltaTDemand is kept only when the project leaves the option
					// off and the meter turns it on. Otherwise it is null, and
					// FindDDCalculationMethod falls back to the project setting through ??.
					// Project off and meter on gives true. Project on gives null, which then reads
					// as the project's true.
					if (!mxProject.MaxDeltaTDemand && mxMeter.MaxDeltaTDemand)
					{
						meter.MaxDeltaTDemand = mxMeter.MaxDeltaTDemand;
					}
					else
					{
						meter.MaxDeltaTDemand = null;
					}


					if (mxMeter.MonthlyMinPrice)
					{
						meter.PricingMinimumMode = PricingMinimumKind.MonthlyMinimum;

						MonthlyMinimums mMinimums = mxMeterLocal.MonthlyMinimums;
						// This collection is read from index 0 up to Count - 1, unlike the 1-based
						// loops elsewhere. Null entries are skipped.
						for (int i = 0; i < mMinimums.Count; i++)
						{
							MonthlyMinimum minimum = mMinimums.Item(i);

							if (minimum != null)
							{
								var mpMinimum = new MeterMonthlyMinimum
								{
									Meter = meter,
									EndDate = minimum.Date,
									PricingMinimumUsage = (decimal) minimum.MinUsage,
									PricingMinimumDemand = (decimal) minimum.MinDemand
								};
								meter.MeterMonthlyMinimums.Add(mpMinimum);
							}
						}
					}
					else
					{
						meter.PricingMinimumMode = PricingMinimumKind.OneMinimum;

						// With a single minimum, a zero price in Metrix leaves the corresponding
						// minimum unset.
						if (mxMeter.MinEnergyPrice != 0)
							meter.PricingMinimumUsage = (decimal) mxMeter.MinEnergyPrice;

						if (mxMeter.MinDemandPrice != 0)
							meter.PricingMinimumDemand = (decimal) mxMeter.MinDemandPrice;
					}

					// Step 2. Import meter TOU Types (Cost, TOU on\off, Display Unit)
					MetrixHelper.UpdateTouTypes(meter, mxMeter, TargetUnitSystem.Value, _allUnits);

					// Step 3. Import Meter Bills
					ImportBills(mxMeter, meter);

					// Runs after ImportBills because both calls work on the bill list it built.
					// CalculatePeriodMonth also returns a cutoff day, which is stored only when
					// the cutoff is not manual.
					BillRegisterHelpers.ApplyFirstBillStartDate(meter.FirstBillDate, meter.Bills);
					BillRegisterHelpers.CalculatePeriodMonth(meter.Bills, meter.Bills, 
						meter.BillCutoffManual, meter.BillCutoffDayStart, meter.BillCutoffDay, out var billCutOffDay);
					if (!meter.BillCutoffManual &&
						meter.BillCutoffDay != billCutOffDay)
					{
						meter.BillCutoffDay = billCutOffDay;
					}

					// Step 4. Import Meter Tunings
					ImportTunings(mxMeter, meter);

					// Step 5. Import Meter Measures
					ImportMeasures(mxMeter, meter);

					// Step 6. Import Meter Modifications
					ImportModifications(mxMeter, meter);

					// Step 7. Find Degree-Days Calculation Method
					FindDDCalculationMethod(mxMeter, meter);

					// Step 8. Save Meter and MeterMonthlyMinimums in DB
					meter.Save(_session);

					// Minimums are saved one by one after the meter, so each one refers to a saved
					// meter.
					foreach (MeterMonthlyMinimum mpMinimum in meter.MeterMonthlyMinimums)
					{
						_session.Save(mpMinimum);
					}

					// Step 9. Add exclusions from Metrix Bills to Meter Tunings
					ImportExcludedBills(meter, mxMeter);

					// Step 10. Flush meter import session
					_session.Flush();
				}
				catch (Exception ex)
				{
					AddToFailList("Meter", string.Format("{0}, Area: {1}, Site: {2} - Error Message: {3}", mxMeter.MeterName, mxArea.AreaName, mxArea.Parent.SiteName, ex.Message));
				}
			}

			// Step 11. Apply Degree-Days Calculation Method for imported meters
			AssignDDCalcMethodToMeters();

			// Step 12. Flush area Import session
			_session.Flush();
		}

		/// <summary>
		/// Builds the meter's PreRetrofit tuning equations from the Metrix results. When the
		/// project or the meter tunes by sum of TOU, there is at most one SumMax equation each for
		/// Consumption and Demand, added when that type has any period. Otherwise there is one
		/// equation per period the type has, up to four per type. The whole method shares one try,
		/// so an exception stops the remaining equations, keeps those already added and logs a
		/// failure, while the meter import carries on.
		/// </summary>
		private void ImportTunings(MetrixCom.IMeter mxMeter, Meter meter)
		{
			try
			{
				var mxProject = _mx.Projects.Item(1);
				MeterTuning mxTuning = mxMeter.MeterTuning;

				// Step 1. Create Sum-TOU Tuningusing project/meter bias
				if (mxProject.TuneSumTOU || mxMeter.TuningOptions.TuneSumTOU)
				{
					// ImportModifications reads IsTuneBySumTou later to decide on SumMax items and
					// on Bill-Matching bitcodes.
					meter.IsTuneBySumTou = true;
					var mTouTypeE = default(MeterTouType);

					if ((meter.MeterTouTypes.TryGetValue(TouType.Consumption, out mTouTypeE)))
					{
						if (mTouTypeE.HasOnPeak || mTouTypeE.HasOffPeak || mTouTypeE.HasPartPeak || mTouTypeE.HasSuperOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Sum_TOU, TOU_Type.Energy, meter));
					}

					MeterTouType mTouTypeD = null;
					if ((meter.MeterTouTypes.TryGetValue(TouType.Demand, out mTouTypeD)))
					{
						if (mTouTypeD.HasOnPeak || mTouTypeD.HasOffPeak || mTouTypeD.HasPartPeak || mTouTypeD.HasSuperOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Sum_TOU, TOU_Type.Demand, meter));
					}
				}
				// Step 2. Create TOU type energy/demand Tunings using preset bias
				else
				{
					meter.IsTuneBySumTou = false;
					var touTypeEnergy = (MeterTouType) null;
					if (meter.MeterTouTypes.TryGetValue(TouType.Consumption, out touTypeEnergy))
					{
						if (touTypeEnergy.HasOnPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.On_Pk, TOU_Type.Energy, meter));
						if (touTypeEnergy.HasOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Off_Pk, TOU_Type.Energy, meter));
						if (touTypeEnergy.HasPartPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Part_Pk, TOU_Type.Energy, meter));
						if (touTypeEnergy.HasSuperOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Sup_Off_Pk, TOU_Type.Energy, meter));
					}

					MeterTouType touTypeDemand = null;
					if (meter.MeterTouTypes.TryGetValue(TouType.Demand, out touTypeDemand))
					{
						if (touTypeDemand.HasOnPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.On_Pk, TOU_Type.Demand, meter));
						if (touTypeDemand.HasOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Off_Pk, TOU_Type.Demand, meter));
						if (touTypeDemand.HasPartPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Part_Pk, TOU_Type.Demand, meter));
						if (touTypeDemand.HasSuperOffPeak)
							meter.Tunings.Add(GetTuningEquation(mxTuning, TOU_Period.Sup_Off_Pk, TOU_Type.Demand, meter));
					}
				}
			}
			catch (Exception ex)
			{
				AddToFailList("Tunings for Meter", string.Format("{0}, Area: {1}, Site: {2} - Error Message: {3}", mxMeter.MeterName, mxMeter.Parent.AreaName, mxMeter.Parent.Parent.SiteName, ex.Message));
			}
		}

		/// <summary>
		/// Maps the local period and type to the model's enums, copies the primary-occupancy
		/// regression result and turns it into equation members. The baseload term is always added.
		/// The cooling, heating and three variable terms are added only when their coefficient is
		/// non-zero, and a variable term also needs an area variable at its position.
		/// </summary>
		private Tuning GetTuningEquation(MeterTuning mxTuning, TOU_Period touPeriod, TOU_Type touType, Meter meter)
		{
			var tuning = new Tuning();
			tuning.ExcludedBillsJson = "[]";
			tuning.Meter = meter;
			tuning.TuningType = TuningType.PreRetrofit;
			tuning.TuningClosed = true;

			// Sum_TOU and any period not listed both become SumMax.
			switch (touPeriod)
			{
				case TOU_Period.Off_Pk:
					tuning.TouPeriod = TouPeriod.OffPeak;
					break;
				case TOU_Period.On_Pk:
					tuning.TouPeriod = TouPeriod.OnPeak;
					break;
				case TOU_Period.Part_Pk:
					tuning.TouPeriod = TouPeriod.PartPeak;
					break;
				case TOU_Period.Sum_TOU:
					tuning.TouPeriod = TouPeriod.SumMax;
					break;
				case TOU_Period.Sup_Off_Pk:
					tuning.TouPeriod = TouPeriod.SuperOffPeak;
					break;
				default:
					tuning.TouPeriod = TouPeriod.SumMax;
					break;
			}

			// Any type not listed becomes Consumption.
			switch (touType)
			{
				case TOU_Type.BilledDemand:
					tuning.TouType = TouType.BilledDemand;
					break;
				case TOU_Type.Demand:
					tuning.TouType = TouType.Demand;
					break;
				case TOU_Type.Energy:
					tuning.TouType = TouType.Consumption;
					break;
				case TOU_Type.PF:
					tuning.TouType = TouType.PF;
					break;
				case TOU_Type.Supply:
					tuning.TouType = TouType.Supply;
					break;
				default:
					tuning.TouType = TouType.Consumption;
					break;
			}


			MeterTuningResult tuningResult = mxTuning.ItemByType(touPeriod, touType, Occupancy.Primary);
			// Metrix gives bias and CV(RMSE) as percentages, so they are divided by 100: a net
			// bias of 2.5 is stored as 0.025.
			tuning.Bias = tuningResult.NetBias/100;
			tuning.Cvrmse = tuningResult.CVRMSE/100;
			tuning.R2 = tuningResult.R2;
			tuning.IsManual = tuningResult.Manual;

			var constMember = new TuningEquationMember
			{
				TuningEquationMemberKind = TuningEquationMemberKind.Baseload,
				RegressionCoefficient = tuningResult.Const_coeff,
				Tuning = tuning
			};
			tuning.TuningEquationMembers.Add(constMember);

			var cddMember = new TuningEquationMember();
			// _mx.Units reflects any switch ImportUnitSystem made, so this converts only when the
			// values were read in English units. A cooling balance point of 65 °F becomes (65 -
			// 32) / 1.8 = 18.33. Values read in SI are stored as they are.
			if (_mx.Units == MetrixCom.MetrixUnits.English)
				cddMember.BalancePoint = (tuningResult.ClgBalPt - 32)/1.8;
			else
				cddMember.BalancePoint = tuningResult.ClgBalPt;
			cddMember.TStats = tuningResult.CDD_tstat;
			cddMember.TuningEquationMemberKind = TuningEquationMemberKind.Cooling;
			cddMember.RegressionCoefficient = tuningResult.CDD_coeff;
			cddMember.Tuning = tuning;

			// Math.Abs(x) > 0 keeps the term for any non-zero coefficient, positive or negative.
			if (Math.Abs(cddMember.RegressionCoefficient) > 0)
				tuning.TuningEquationMembers.Add(cddMember);

			var hddMember = new TuningEquationMember();
			if (_mx.Units == MetrixCom.MetrixUnits.English)
				hddMember.BalancePoint = (tuningResult.HtgBalPt - 32)/1.8;
			else
				hddMember.BalancePoint = tuningResult.HtgBalPt;
			hddMember.TStats = tuningResult.HDD_tstat;
			hddMember.TuningEquationMemberKind = TuningEquationMemberKind.Heating;
			hddMember.RegressionCoefficient = tuningResult.HDD_coeff;
			hddMember.Tuning = tuning;

			if (Math.Abs(hddMember.RegressionCoefficient) > 0)
				tuning.TuningEquationMembers.Add(hddMember);

			// Var1 to Var3 are matched to the area's first three variables by position. If the
			// area has only one variable, Var2 gets null and is dropped even when its coefficient
			// is non-zero.
			var var1Member = new TuningEquationMember
			{
				TStats = tuningResult.Var1_tstat,
				TuningEquationMemberKind = TuningEquationMemberKind.Variable,
				RegressionCoefficient = tuningResult.Var1_coeff,
				Tuning = tuning,
				Variable = meter.Area.Variables.Count > 0 ? meter.Area.Variables[0] : null
			};

			if ((Math.Abs(var1Member.RegressionCoefficient) > 0) && (var1Member.Variable != null))
				tuning.TuningEquationMembers.Add(var1Member);

			var var2Member = new TuningEquationMember
			{
				TStats = tuningResult.Var2_tstat,
				TuningEquationMemberKind = TuningEquationMemberKind.Variable,
				RegressionCoefficient = tuningResult.Var2_coeff,
				Tuning = tuning,
				Variable = meter.Area.Variables.Count > 1 ? meter.Area.Variables[1] : null
			};

			if ((Math.Abs(var2Member.RegressionCoefficient) > 0) && (var2Member.Variable != null))
				tuning.TuningEquationMembers.Add(var2Member);

			var var3Member = new TuningEquationMember
			{
				TStats = tuningResult.Var3_tstat,
				TuningEquationMemberKind = TuningEquationMemberKind.Variable,
				RegressionCoefficient = tuningResult.Var3_coeff,
				Tuning = tuning,
				Variable = meter.Area.Variables.Count > 2 ? meter.Area.Variables[2] : null
			};

			if ((Math.Abs(var3Member.RegressionCoefficient) > 0) && (var3Member.Variable != null))
				tuning.TuningEquationMembers.Add(var3Member);


			return tuning;
		}

		/// <summary>
		/// Reads each Metrix measure and its settings. Only ManualDirect measures get items: one
		/// MeasureItem per history row, holding one MeasureItemData for each Metrix TOU type whose
		/// mapped type the meter has. The counter i numbers unnamed measures from 1 in Metrix order
		/// and counts failed ones too, so the third measure, if it has no name, is "Measure 3".
		/// </summary>
		private void ImportMeasures(MetrixCom.IMeter mxMeter, Meter meter)
		{
			var i = 0;
			foreach (MetrixCom.Measure mxMeasure in mxMeter.Measures)
			{
				try
				{
					i++;
					var measure = new Measure {Meter = meter};
					// Only ManualDirect measures are added to the meter at line 926. For ManualRegression
					// measures, the properties are filled here but never attached.
					measure.MeasureType = mxMeasure.SpecificationOptions.Equals(MeasureSpecOptions.MeasureFactorHistory)
						? MeasureKind.ManualDirect
						: MeasureKind.ManualRegression;
					measure.Name = mxMeasure.Name ?? string.Format("Measure {0}", i);
					measure.StartDate = mxMeasure.StartDate;
					measure.EndDate = mxMeasure.EndDate;

					measure.IsUtilityCost = mxMeasure.MeasureHistory.UtilityCost;
					measure.ConsumptionPeriod = mxMeasure.MeasureHistory.NumTOU_Commodity;
					measure.DemandPeriod = mxMeasure.MeasureHistory.NumTOU_Demand;
					// Supply takes the commodity TOU count, the same value consumption uses.
					measure.SupplyPeriod = mxMeasure.MeasureHistory.NumTOU_Commodity;
					measure.PowerFactorPeriod = mxMeasure.MeasureHistory.NumTOU_PF;
					measure.RepeatItemCount = mxMeasure.MeasureHistory.NumTemplateRows;
					measure.RepeatItemsThrough = mxMeasure.EndDate;
					measure.IsCopyYearData = false;
					measure.DemandKind = MeasureDemandKind.DemandLikeConsumption;

					// A TimePeriods value not listed leaves TimePeriodKind unchanged.
					switch (mxMeasure.MeasureHistory.TimePeriods)
					{
						case TimePeriods.Yearly:
							measure.TimePeriodKind = MeasurePeriodKind.Yearly;
							break;
						case TimePeriods.Quarterly:
							measure.TimePeriodKind = MeasurePeriodKind.Quarterly;
							break;
						case TimePeriods.Other:
							measure.TimePeriodKind = MeasurePeriodKind.Other;
							break;
						case TimePeriods.Monthly:
							measure.TimePeriodKind = MeasurePeriodKind.Monthly;
							break;
						case TimePeriods.BillingPeriods:
							measure.TimePeriodKind = MeasurePeriodKind.Billing;
							break;
					}

					if (measure.MeasureType.Equals(MeasureKind.ManualDirect))
					{
						foreach (ModificationHistoryRow mxRow in mxMeasure.MeasureHistory)
						{
							var itemsData = new List<MeasureItemData>();
							var measurItem = new MeasureItem
							{
								Measure = measure,
								ManualAnchor = mxRow.AllowChange,
								EndDate = mxRow.Date,
								Cost = 0
							};

							// Every Metrix TOU_Type value is visited. Negotiate and every unlisted
							// type map to VariableCharge, so a meter with VariableCharge gets one
							// data entry for each of them.
							foreach (TOU_Type mxTouType in Enum.GetValues(typeof (TOU_Type)))
							{
								TouType touType;
								switch (mxTouType)
								{
									case TOU_Type.Negotiate:
										touType = TouType.VariableCharge;
										break;
									case TOU_Type.Energy:
										touType = TouType.Consumption;
										break;
									case TOU_Type.Demand:
										touType = TouType.Demand;
										break;
									case TOU_Type.PF:
										touType = TouType.PF;
										break;
									default:
										touType = TouType.VariableCharge;
										break;
								}

								var mTouType = default(MeterTouType);
								if (meter.MeterTouTypes.TryGetValue(touType, out mTouType))
								{
									var mu = meter.Utility;
									Unit mUnit = null;
									double conversionFactor = 0;

									// The base unit depends on the utility and on whether the
									// value is demand or energy, and comes with the matching
									// conversion factor from the Metrix bills. This is the same
									// table ImportBills uses for its default units.
									if (touType == TouType.Demand)
									{
										switch (mu.UtilityType)
										{
											case UtilityType.Electricity:
											case UtilityType.Electricity3Phase:
												mUnit = _units[CommonUnitId.Kilowatt];
												break;
											case UtilityType.NaturalGas:
											case UtilityType.NaturalGasVol:
											case UtilityType.NaturalGasLgVol:
												mUnit = _units[CommonUnitId.ThousandCubicFeet];
												break;
											case UtilityType.Steam:
												mUnit = _units[CommonUnitId.MillionBtu];
												break;
											default:
												mUnit = null;
												break;
										}
										conversionFactor = mxMeter.Bills.DemandConversionFactor;
									}
									else
									{
										switch (mu.UtilityType)
										{
											case UtilityType.Electricity:
											case UtilityType.Electricity3Phase:
												mUnit = _units[CommonUnitId.Kwh];
												break;
											case UtilityType.NaturalGas:
											case UtilityType.NaturalGasVol:
											case UtilityType.NaturalGasLgVol:
												mUnit = _units[CommonUnitId.Therm];
												break;
											case UtilityType.Steam:
												mUnit = _units[CommonUnitId.MlbPound];
												break;
											default:
												mUnit = null;
												break;
										}
										conversionFactor = mxMeter.Bills.EnergyConversionFactor;
									}

									MeasureItemData itemData = new MeasureItemData
									{
										MeasureItem = measurItem,
										TouType = touType
									};

									double changeQty;

									if (mTouType.HasOnPeak)
									{
										changeQty = mxRow.ItemByTOU(TOU_Period.On_Pk, mxTouType).ChangeQuantity;
										// A change quantity is scaled by the conversion factor,
										// converted into the database unit from the base unit,
										// then converted out to the meter's display unit. With a
										// quantity of 2 and a factor of 10, the value 20 in the
										// base unit is what gets converted. The percent is copied
										// as is.
										itemData.OnPeakUsageOffset =
											UnitConversionHelpers.ConvertToDisplay(
												UnitConversionHelpers.ConvertToDatabase(changeQty*conversionFactor, mUnit),
												mTouType.DisplayUnit);
										itemData.OnPeakUsageModifer = mxRow.ItemByTOU(TOU_Period.On_Pk, mxTouType).ChangePercent;
									}

									if (mTouType.HasOffPeak)
									{
										changeQty = mxRow.ItemByTOU(TOU_Period.Off_Pk, mxTouType).ChangeQuantity;
										itemData.OffPeakUsageOffset =
											UnitConversionHelpers.ConvertToDisplay(
												UnitConversionHelpers.ConvertToDatabase(changeQty*conversionFactor, mUnit),
												mTouType.DisplayUnit);
										itemData.OffPeakUsageModifer = mxRow.ItemByTOU(TOU_Period.Off_Pk, mxTouType).ChangePercent;
									}

									if (mTouType.HasPartPeak)
									{
										changeQty = mxRow.ItemByTOU(TOU_Period.Part_Pk, mxTouType).ChangeQuantity;
										itemData.PartPeakUsageOffset =
											UnitConversionHelpers.ConvertToDisplay(
												UnitConversionHelpers.ConvertToDatabase(changeQty*conversionFactor, mUnit),
												mTouType.DisplayUnit);
										itemData.PartPeakUsageModifer = mxRow.ItemByTOU(TOU_Period.Part_Pk, mxTouType).ChangePercent;
									}

									if (mTouType.HasSuperOffPeak)
									{
										changeQty = mxRow.ItemByTOU(TOU_Period.Sup_Off_Pk, mxTouType).ChangeQuantity;
										itemData.SuperOffPeakUsageOffset =
											UnitConversionHelpers.ConvertToDisplay(
												UnitConversionHelpers.ConvertToDatabase(changeQty*conversionFactor, mUnit),
												mTouType.DisplayUnit);
										itemData.SuperOffPeakUsageModifer = mxRow.ItemByTOU(TOU_Period.Sup_Off_Pk, mxTouType).ChangePercent;
									}

									itemsData.Add(itemData);
								}
							}

							measurItem.MeasureItemsData = itemsData;
							measure.MeasureItems.Add(measurItem);
						}

						meter.Measures.Add(measure);
					}
				}
				catch (Exception ex)
				{
					AddToFailList("Measure", string.Format("{0}, Meter: {1}, Area: {2}, Site: {3} - Error Message: {4}",
						mxMeasure.Name, mxMeter.MeterName, mxMeter.Parent.AreaName, mxMeter.Parent.Parent.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Finds the change for one TOU period and type in a history row. It first scans the row's
		/// items for one that matches both and has a non-zero sum of percent and quantity, then
		/// tries ItemByTOU. The first hit sets the percent and a quantity scaled and converted as
		/// in ImportMeasures. When neither finds a change, both outputs stay 0.
		/// </summary>
		void GetModificationHistoryItem(ModificationHistoryRow mxRow, MetrixCom.TOU_Period mxTouPeriod, MetrixCom.TOU_Type mxTouType,
										double conversionFactor, Unit baseUnit, Unit displayUnit, out double percent, out double quantity)
		{
			percent = 0;
			quantity = 0;
			ModificationHistoryItem item;

			for (int i = 0; i <= mxRow.Count; i++)
			{
				item = mxRow.Item(i);

				if (item != null && item.TOU_Type == mxTouType && item.TOU_Period == mxTouPeriod
					&& item.ChangePercent + item.ChangeQuantity != 0)
				{
					percent = item.ChangePercent;
					quantity = UnitConversionHelpers.ConvertToDisplay(UnitConversionHelpers.ConvertToDatabase(item.ChangeQuantity * conversionFactor, baseUnit), displayUnit);
					return;
				}
			}

			item = mxRow.ItemByTOU(mxTouPeriod, mxTouType);

			if (item != null && item.ChangePercent + item.ChangeQuantity != 0)
			{
				percent = item.ChangePercent;
				quantity = UnitConversionHelpers.ConvertToDisplay(UnitConversionHelpers.ConvertToDatabase(item.ChangeQuantity * conversionFactor, baseUnit), displayUnit);
				return;
			}
		}

		/// <summary>
		/// Turns each Metrix modification into a Modification with one ModificationItem per history
		/// row dated on or after its start. ManualDirect modifications apply to demand and
		/// consumption, and match both included and excluded bills, whatever the Metrix flags say.
		/// A modification named "Bill-Matching" also marks the tuning equations whose periods it
		/// changes as bill-matched, so this method must run after ImportTunings.
		/// </summary>
		private void ImportModifications(MetrixCom.IMeter mxMeter, Meter meter)
		{
			var i = 0;
			foreach (MetrixCom.Modification mxModification in mxMeter.Modifications)
			{
				try
				{
					i++;
					var name = mxModification.Name ?? string.Format("Modification {0}", i);
					string description = mxModification.Description;

					// AutoAbsolute and AutoOffset map to the two automatic kinds; every other
					// option becomes ManualDirect.
					ModificationKind type =
						mxModification.SpecificationOptions.Equals(ModificationSpecOptions.AutoAbsolute)
							? ModificationKind.AutomaticAbsolute
							: (mxModification.SpecificationOptions.Equals(ModificationSpecOptions.AutoOffset)
								? ModificationKind.AutomaticFractional
								: ModificationKind.ManualDirect);

					// Set applicable periods as bitcode
					int demandPeriod = 0;
					if (mxModification.ApplyToQuantity || type == ModificationKind.ManualDirect)
					{
						// Builds a bitmask of the first N TOU periods: with NumTOU_Energy of 3 the
						// sum is 1 + 2 + 4 = 7. demandPeriod holds this energy mask and is stored
						// as ConsumptionPeriod.
						for (int i2 = 1; i2 <= mxModification.ModificationHistory.NumTOU_Energy; i2++)
						{
							demandPeriod += (int)Math.Pow(2, i2 - 1);
						}
					}
					// With sum-of-TOU tuning, a quantity-applied Bill-Matching modification is
					// forced onto the SumMax bitcode. The Bill-Matching marking below then checks
					// for that bitcode.
					if (name == "Bill-Matching" && mxModification.ApplyToQuantity && meter.IsTuneBySumTou && demandPeriod != TouPeriodBitCode.GetBitCode(TouPeriod.SumMax))
						demandPeriod = TouPeriodBitCode.GetBitCode(TouPeriod.SumMax);

					int consumptionPeriod = 0;
					if (mxModification.ApplyToDemand || type == ModificationKind.ManualDirect)
					{
						for (int i2 = 1; i2 <= mxModification.ModificationHistory.NumTOU_Demand; i2++)
						{
							// Builds the same kind of mask from NumTOU_Demand. consumptionPeriod
							// holds it and is stored as DemandPeriod.
							consumptionPeriod += (int)Math.Pow(2, i2 - 1);
						}
					}
					if (name == "Bill-Matching" && mxModification.ApplyToDemand && meter.IsTuneBySumTou && consumptionPeriod != TouPeriodBitCode.GetBitCode(TouPeriod.SumMax))
						consumptionPeriod = TouPeriodBitCode.GetBitCode(TouPeriod.SumMax);


					// Create Modification and assign to meter
					var modification = new Modification
					{
						Meter = meter,
						ModificationType = type,
						Name = name,
						StartDate = mxModification.StartDate,
						EndDate = mxModification.EndDate,
						IsUtilityCost = mxModification.ModificationHistory.UtilityCost,
						ConsumptionPeriod = demandPeriod,
						DemandPeriod = consumptionPeriod,
						SupplyPeriod = 0,
						PowerFactorPeriod = mxModification.ModificationHistory.NumTOU_PF,
						RepeatItemCount = mxModification.ModificationHistory.NumTemplateRows,
						RepeatItemsThrough = mxModification.EndDate,
						IsCopyYearData = false,
						DemandKind = ModificationDemandKind.DemandLikeConsumption,
						IsApplyingToDemand = mxModification.ApplyToDemand || type == ModificationKind.ManualDirect,
						IsApplyingToConsumption = mxModification.ApplyToQuantity || type == ModificationKind.ManualDirect,
						IsMatchExludedBills = mxModification.MatchExcludedBills || type == ModificationKind.ManualDirect,
						IsMatchIncludedBills = mxModification.MatchIncludedBills || type == ModificationKind.ManualDirect,
						IsAccountForLeapYears = true
					};

					switch (mxModification.ModificationHistory.TimePeriods)
					{
						case TimePeriods.Yearly:
							modification.TimePeriodKind = ModificationPeriodKind.Yearly;
							break;
						case TimePeriods.Quarterly:
							modification.TimePeriodKind = ModificationPeriodKind.Quarterly;
							break;
						case TimePeriods.Other:
							modification.TimePeriodKind = ModificationPeriodKind.Other;
							break;
						case TimePeriods.Monthly:
							modification.TimePeriodKind = ModificationPeriodKind.Monthly;
							break;
						case TimePeriods.BillingPeriods:
							modification.TimePeriodKind = ModificationPeriodKind.Billing;
							break;
					}

					bool 
					appliedToOnPeakConsumption = false,
					appliedToOffPeakConsumption = false,
					appliedToPartPeakConsumption = false,
					appliedToSuperOffPeakConsumption = false,
					appliedToSumPeakConsumption = false,
					appliedToOnPeakDemand = false,
					appliedToOffPeakDemand = false,
					appliedToPartPeakDemand = false,
					appliedToSuperOffPeakDemand = false,
					appliedToSumPeakDemand = false;

					if (modification.ModificationType.Equals(ModificationKind.AutomaticAbsolute) ||
						modification.ModificationType.Equals(ModificationKind.ManualDirect) ||
						modification.ModificationType.Equals(ModificationKind.AutomaticFractional))
					{
						ModificationHistory mxHistory = mxModification.ModificationHistory;
						var mxRowIndex = 0;
						// Rows are read from index 0 up to Count, skipping null rows and rows
						// dated before the start. mxRowIndex counts only kept rows, so with
						// NumTemplateRows of 2 the first two kept rows are anchored whatever
						// AllowChange says.
						for (int i2 = 0; i2 <= mxHistory.Count; i2++)
						{
							ModificationHistoryRow mxRow = mxHistory.Item(i2);

							if (mxRow != null && mxRow.Date >= modification.StartDate)
							{
								var itemsData = new List<ModificationItemData>();
								var modItem = new ModificationItem
								{
									Modification = modification,
									ManualAnchor = mxRow.AllowChange || mxRowIndex < mxHistory.NumTemplateRows,
									EndDate = mxRow.Date,
									Cost = 0
								};

								foreach (TOU_Type mxTouType in Enum.GetValues(typeof (TOU_Type)))
								{
									TouType touType;
									switch (mxTouType)
									{
										case TOU_Type.Negotiate:
											touType = TouType.VariableCharge;
											break;
										case TOU_Type.Energy:
											touType = TouType.Consumption;
											break;
										case TOU_Type.Demand:
											touType = TouType.Demand;
											break;
										case TOU_Type.PF:
											touType = TouType.PF;
											break;
										default:
											touType = TouType.VariableCharge;
											break;
									}

									// Types the modification does not apply to get no data at all,
									// so their applied flags stay false.
									if (touType == TouType.Consumption && !modification.IsApplyingToConsumption)
										continue;
									if (touType == TouType.Demand && !modification.IsApplyingToDemand)
										continue;

									var mTouType = default(MeterTouType);
									if (meter.MeterTouTypes.TryGetValue(touType, out mTouType))
									{
										Utility mu = meter.Utility;
										Unit mUnit = null;
										double conversionFactor = 0;

										if (touType == TouType.Demand)
										{
											switch (mu.UtilityType)
											{
												case UtilityType.Electricity:
												case UtilityType.Electricity3Phase:
													mUnit = _units[CommonUnitId.Kilowatt];
													break;
												case UtilityType.NaturalGas:
												case UtilityType.NaturalGasVol:
												case UtilityType.NaturalGasLgVol:
													mUnit = _units[CommonUnitId.ThousandCubicFeet];
													break;
												case UtilityType.Steam:
													mUnit = _units[CommonUnitId.MillionBtu];
													break;
												default:
													mUnit = null;
													break;
											}
											conversionFactor = mxMeter.Bills.DemandConversionFactor;
										}
										else
										{
											switch (mu.UtilityType)
											{
												case UtilityType.Electricity:
												case UtilityType.Electricity3Phase:
													mUnit = _units[CommonUnitId.Kwh];
													break;
												case UtilityType.NaturalGas:
												case UtilityType.NaturalGasVol:
												case UtilityType.NaturalGasLgVol:
													mUnit = _units[CommonUnitId.Therm];
													break;
												case UtilityType.Steam:
													mUnit = _units[CommonUnitId.MlbPound];
													break;
												default:
													mUnit = null;
													break;
											}
											conversionFactor = mxMeter.Bills.EnergyConversionFactor;
										}

										ModificationItemData itemData = new ModificationItemData
										{
											ModificationItem = modItem,
											TouType = touType
										};


										double percentChange, changeQuantity;
										if (mTouType.HasOnPeak)
										{
											GetModificationHistoryItem(mxRow, TOU_Period.On_Pk, mxTouType, conversionFactor, mUnit, mTouType.DisplayUnit, out percentChange, out changeQuantity);
											itemData.OnPeakUsageModifer = percentChange;
											itemData.OnPeakUsageOffset = changeQuantity;
										}

										if (mTouType.HasOffPeak)
										{
											GetModificationHistoryItem(mxRow, TOU_Period.Off_Pk, mxTouType, conversionFactor, mUnit, mTouType.DisplayUnit, out percentChange, out changeQuantity);
											itemData.OffPeakUsageModifer = percentChange;
											itemData.OffPeakUsageOffset = changeQuantity;
										}

										if (mTouType.HasPartPeak)
										{
											GetModificationHistoryItem(mxRow, TOU_Period.Part_Pk, mxTouType, conversionFactor, mUnit, mTouType.DisplayUnit, out percentChange, out changeQuantity);
											itemData.PartPeakUsageModifer = percentChange;
											itemData.PartPeakUsageOffset = changeQuantity;
										}

										if (mTouType.HasSuperOffPeak)
										{
											GetModificationHistoryItem(mxRow, TOU_Period.Sup_Off_Pk, mxTouType, conversionFactor, mUnit, mTouType.DisplayUnit, out percentChange, out changeQuantity);
											itemData.SuperOffPeakUsageModifer = percentChange;
											itemData.SuperOffPeakUsageOffset = changeQuantity;
										}

										// SumMax values are read only for sum-of-TOU meters; for
										// other meters they are left unset here.
										if (meter.IsTuneBySumTou)
										{
											GetModificationHistoryItem(mxRow, TOU_Period.Sum_TOU, mxTouType, conversionFactor, mUnit, mTouType.DisplayUnit, out percentChange, out changeQuantity);
											itemData.SumMaxUsageModifer = percentChange;
											itemData.SumMaxUsageOffset = changeQuantity;
										}

										itemsData.Add(itemData);

										// These flags accumulate across all rows. One non-zero
										// offset or percent in any row marks that period as
										// changed for the whole modification.
										if (touType == TouType.Consumption)
										{
											if (itemData.OnPeakUsageOffset != 0 || itemData.OnPeakUsageModifer != 0)
												appliedToOnPeakConsumption = true;
											if (itemData.OffPeakUsageOffset != 0 || itemData.OffPeakUsageModifer != 0)
												appliedToOffPeakConsumption = true;
											if (itemData.PartPeakUsageOffset != 0 || itemData.PartPeakUsageModifer != 0)
												appliedToPartPeakConsumption = true;
											if (itemData.SuperOffPeakUsageOffset != 0 || itemData.SuperOffPeakUsageModifer != 0)
												appliedToSuperOffPeakConsumption = true;
											if (itemData.SumMaxUsageOffset != 0 || itemData.SumMaxUsageModifer != 0)
												appliedToSumPeakConsumption = true;
										}
										else if (touType == TouType.Demand)
										{
											if (itemData.OnPeakUsageOffset != 0 || itemData.OnPeakUsageModifer != 0)
												appliedToOnPeakDemand = true;
											if (itemData.OffPeakUsageOffset != 0 || itemData.OffPeakUsageModifer != 0)
												appliedToOffPeakDemand = true;
											if (itemData.PartPeakUsageOffset != 0 || itemData.PartPeakUsageModifer != 0)
												appliedToPartPeakDemand = true;
											if (itemData.SuperOffPeakUsageOffset != 0 || itemData.SuperOffPeakUsageModifer != 0)
												appliedToSuperOffPeakDemand = true;
											if (itemData.SumMaxUsageOffset != 0 || itemData.SumMaxUsageModifer != 0)
												appliedToSumPeakDemand = true;
										}
									}
								}

								modItem.ModificationItemsData = itemsData;
								modification.ModificationItems.Add(modItem);

								mxRowIndex++;
							}
						}
					}

					// A ManualDirect modification that changes a SumMax value in any row is
					// flagged to apply to sum of TOU only.
					if (type == ModificationKind.ManualDirect && (appliedToSumPeakConsumption || appliedToSumPeakDemand))
					{
						modification.IsApplyingToSumTOUonly = true;
					}

					meter.Modifications.Add(modification);

					// Step 5. Mark corresponding Energy Equation as 'Bill-matched' if there is such a Mod
					if (modification.Name == "Bill-Matching")
					{
						// An equation is bill-matched when the modification applies to its type
						// and some row changed its period. A SumMax equation instead needs the
						// matching Apply flag and a bitcode equal to SumMax's, which the
						// Bill-Matching override above sets for sum-of-TOU meters.
						foreach (var equation in meter.Tunings)
						{
							if ((equation.TouType == TouType.Consumption && modification.IsApplyingToConsumption)
								&& ((equation.TouPeriod == TouPeriod.OnPeak && appliedToOnPeakConsumption)
									|| (equation.TouPeriod == TouPeriod.OffPeak && appliedToOffPeakConsumption)
									|| (equation.TouPeriod == TouPeriod.PartPeak && appliedToPartPeakConsumption)
									|| (equation.TouPeriod == TouPeriod.SuperOffPeak && appliedToSuperOffPeakConsumption)
									|| (equation.TouPeriod == TouPeriod.SumMax && mxModification.ApplyToQuantity && demandPeriod == TouPeriodBitCode.GetBitCode(TouPeriod.SumMax))
									)
								)
							{
								equation.IsBillMatched = true;
							}

							if ((equation.TouType == TouType.Demand && modification.IsApplyingToDemand)
								&& ((equation.TouPeriod == TouPeriod.OnPeak && appliedToOnPeakDemand)
									|| (equation.TouPeriod == TouPeriod.OffPeak && appliedToOffPeakDemand)
									|| (equation.TouPeriod == TouPeriod.PartPeak && appliedToPartPeakDemand)
									|| (equation.TouPeriod == TouPeriod.SuperOffPeak && appliedToSuperOffPeakDemand)
									|| (equation.TouPeriod == TouPeriod.SumMax && mxModification.ApplyToDemand && consumptionPeriod == TouPeriodBitCode.GetBitCode(TouPeriod.SumMax))
									)
								)
							{
								equation.IsBillMatched = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					AddToFailList("Modification", string.Format("{0}, Meter: {1}, Area: {2}, Site: {3} - Error Message: {4}", mxModification.Name, mxMeter.MeterName, mxMeter.Parent.AreaName, mxMeter.Parent.Parent.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Works out which degree-day method reproduces the HDD and CDD values stored on the Metrix
		/// bills. It rebuilds the bill periods, recalculates degree days from the site's weather
		/// with both methods at the balance points of the first consumption tuning, and compares
		/// the results bill by bill. If the meter's site has no weather, this throws a
		/// NullReferenceException, which ImportMeters logs as a meter failure.
		/// </summary>
		private void FindDDCalculationMethod(MetrixCom.IMeter mxMeter, Meter meter)
		{
			if (mxMeter.Bills.Count == 0)
			{
				// A meter without bills offers nothing to compare. It is treated as OptionDisabled and
				// later follows the area's choice.
				metersByMethod[DDCalculationMethod.OptionDisabled].Add(meter);
				return;
			}

			var weatherDays = meter.Area.Site.Weather.WeatherDays.Values.ToList();

			// A balance point stays 0 when the tuning or its member is missing, and a 0 turns off
			// that comparison below. With both at 0, every bill matches under both methods, so the
			// meter goes to DailyDegreeDays.
			double hBal = 0;
			double cBal = 0;

			var tuning = meter.Tunings.Where(x => x.TouType == TouType.Consumption).FirstOrDefault();
			IList<double> hddCalculated, cddCalculated;
			if (tuning != null)
			{
				var hddMember = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Heating).FirstOrDefault();
				if (hddMember != null)
					hBal = hddMember.BalancePoint;

				var cddMember = tuning.TuningEquationMembers.Where(x => x.TuningEquationMemberKind == TuningEquationMemberKind.Cooling).FirstOrDefault();
				if (cddMember != null)
					cBal = cddMember.BalancePoint;
			}

			var hddValues = new List<double>();
			var cddValues = new List<double>();
			var bills = new List<Bill>();
			// The first period starts at the meter's first bill date, and each later period starts
			// the day after the previous end. With a first date of 1 January, bills ending 31
			// January and 28 February give the periods 1–31 January and 1–28 February.
			DateTime lastDate = mxMeter.Bills.FirstDate;

			// Gather bill dates and imported HDD/CDD values
			foreach (MetrixCom.IBill mxBill in mxMeter.Bills)
			{
				// HDD and CDD are same for all TOU types
				var mBItem = mxBill.ItemByTOU(TOU_Period.On_Pk, TOU_Type.Energy);

				bills.Add(new Bill { EndDate = mxBill.Date, StartDate = lastDate});

				hddValues.Add(mBItem.HtgDD);
				cddValues.Add(mBItem.ClgDD);

				lastDate = mxBill.Date.AddDays(1);
			}

			DDCalculationMethod ddMethod;

			// Calculate Degree Days using the 'Actual' method (DegreeHours24)
			// and then compare these values with the imported ones
			ddMethod = DDCalculationMethod.DegreeHours24;
			// MaxDeltaTDemand falls back to the project setting when the meter has none.
			TuningCalculator.CalculateDegreeDays(bills, weatherDays, hBal, cBal, out hddCalculated,
				out cddCalculated, ddMethod, meter.MaxDeltaTDemand ?? _project.ProjectSettings.TuningMaxDeltaTDemand, TouType.Consumption);

			bool actualBillMatch = true;
			for (int i = 0; i < bills.Count; i++)
			{
				// Calculated values are converted to Fahrenheit degree days when the file is in
				// English units, then rounded to one decimal, and must equal the Metrix value
				// exactly. For example, 412.46 rounds to 412.5 and matches only a stored 412.5.
				var actualHDD = _mx.Units == MetrixCom.MetrixUnits.English ? Math.Round(UnitConversionHelpers.ConvertToDisplay(hddCalculated[i], TuningConstants.Fahrenheit.Multiplier), 1) : Math.Round(hddCalculated[i], 1);
				var actualCDD = _mx.Units == MetrixCom.MetrixUnits.English ? Math.Round(UnitConversionHelpers.ConvertToDisplay(cddCalculated[i], TuningConstants.Fahrenheit.Multiplier), 1) : Math.Round(cddCalculated[i], 1);

				// && binds tighter than ||, so a bill fails when the heating check is on and HDD
				// differs, or when the cooling check is on and CDD differs.
				if (hBal > 0 && actualHDD != hddValues[i] || cBal > 0 && actualCDD != cddValues[i])
				{
					actualBillMatch = false;
					break;
				}
			}

			// Calculate Degree Days using the 'Assessment' method (DailyDegreeDays)
			// and then compare these values with the imported ones
			ddMethod = DDCalculationMethod.DailyDegreeDays;
			TuningCalculator.CalculateDegreeDays(bills, weatherDays, hBal, cBal, out hddCalculated,
				out cddCalculated, ddMethod, meter.MaxDeltaTDemand ?? _project.ProjectSettings.TuningMaxDeltaTDemand, TouType.Consumption);

			bool assessmentBillMatch = true;
			for (int i = 0; i < bills.Count; i++)
			{
				var actualHDD = _mx.Units == MetrixCom.MetrixUnits.English ? Math.Round(UnitConversionHelpers.ConvertToDisplay(hddCalculated[i], TuningConstants.Fahrenheit.Multiplier), 1) : Math.Round(hddCalculated[i], 1);
				var actualCDD = _mx.Units == MetrixCom.MetrixUnits.English ? Math.Round(UnitConversionHelpers.ConvertToDisplay(cddCalculated[i], TuningConstants.Fahrenheit.Multiplier), 1) : Math.Round(cddCalculated[i], 1);

				if (hBal > 0 && actualHDD != hddValues[i] || cBal > 0 && actualCDD != cddValues[i])
				{
					assessmentBillMatch = false;
					break;
				}
			}

			// Actual (DegreeHours24) is chosen only when Actual matches every bill and Assessment
			// (DailyDegreeDays) does not. When both match, neither matches, or only Assessment
			// matches, the meter falls back to Assessment.
			if (actualBillMatch && !assessmentBillMatch)
			{
				metersByMethod[DDCalculationMethod.DegreeHours24].Add(meter);
			}
			else
			{
				metersByMethod[DDCalculationMethod.DailyDegreeDays].Add(meter);
			}
		}

		/// <summary>
		/// Gives each meter of the area its final method and saves it. Take meter A matching only
		/// Actual, meter B matching Assessment and meter C with no bills: A gets DegreeHours24, and
		/// B and C get DailyDegreeDays. Without A, B and C both get OptionDisabled.
		/// </summary>
		private void AssignDDCalcMethodToMeters()
		{
			var savedMeters = new List<Meter>();

			// One meter in the area that needs Actual is enough to put every other meter in the
			// area on Assessment. When none needs it, all of them become OptionDisabled, so an area
			// whose meters all match the Assessment method ends up OptionDisabled.
			var withActual = metersByMethod[DDCalculationMethod.DegreeHours24].Count > 0;

			foreach (var meter in metersByMethod[DDCalculationMethod.DailyDegreeDays])
			{
				meter.DegreeDaysCalculationMethod = withActual ? DDCalculationMethod.DailyDegreeDays : DDCalculationMethod.OptionDisabled;
				savedMeters.Add(meter);
			}
			foreach (var meter in metersByMethod[DDCalculationMethod.OptionDisabled])
			{
				meter.DegreeDaysCalculationMethod = withActual ? DDCalculationMethod.DailyDegreeDays : DDCalculationMethod.OptionDisabled;
				savedMeters.Add(meter);
			}
			if (withActual)
			{
				foreach (var meter in metersByMethod[DDCalculationMethod.DegreeHours24])
				{
					meter.DegreeDaysCalculationMethod = DDCalculationMethod.DegreeHours24;
					savedMeters.Add(meter);
				}
			}

			foreach (var meter in savedMeters)
			{
				_session.SaveOrUpdate(meter);
			}
		}

		/// <summary>
		/// Creates the meter's bills, with one BillItem per TOU type, and copies usage and cost.
		/// Before the loop it picks the demand and consumption units the Metrix values are in. When
		/// no stored unit can be matched, a per-utility default is used, and values are then
		/// multiplied by the Metrix conversion factor before conversion to the database unit. A
		/// bill that throws is logged by date, but it was already added to meter.Bills, so it stays
		/// with whatever items were filled.
		/// </summary>
		private void ImportBills(MetrixCom.IMeter mxMeter, Meter meter)
		{
			var mUtility  = meter.Utility;

			UnitType demandUnitType = (mUtility.UtilityType == UtilityType.Steam ? Data.Model.UnitType.Power :
						((mUtility.UtilityType == UtilityType.NaturalGas || mUtility.UtilityType == UtilityType.NaturalGasVol || mUtility.UtilityType == UtilityType.NaturalGasLgVol) ? Data.Model.UnitType.Volume :
						Data.Model.UnitType.Power));
			// Every branch of this expression gives Energy, so consumption units are always
			// matched against Energy units.
			UnitType consumptionUnitType = (mUtility.UtilityType == UtilityType.Steam ? Data.Model.UnitType.Energy :
						((mUtility.UtilityType == UtilityType.NaturalGas || mUtility.UtilityType == UtilityType.NaturalGasVol || mUtility.UtilityType == UtilityType.NaturalGasLgVol) ? Data.Model.UnitType.Energy :
						Data.Model.UnitType.Energy));

			Unit demandUnit = null;
			bool usesDefaultDemandUnit = false;
			// Natural gas is picked by this Utility Id and accepts only the two named unit and
			// factor pairs. Anything else falls through to the default unit below.
			if (mUtility.Id == 2/*Natural Gas*/)
			{
				if (mxMeter.Bills.UnitsEnergy.ToLower().StartsWith("therm") && mxMeter.Bills.EnergyConversionFactor == 100000)
				{
					demandUnit = _allUnits.FirstOrDefault(x => x.Id == 1065/*Therm*/);
				}
				else if (mxMeter.Bills.UnitsEnergy.ToUpper() == "CCF" && mxMeter.Bills.EnergyConversionFactor == 102000)
				{
					demandUnit = _allUnits.FirstOrDefault(x => x.Id == 24/*Ccf*/);
				}
			}
			else
			{
				// Other utilities match the Metrix demand unit text against unit names or symbols,
				// ignoring case, within the demand unit type. Several matches are narrowed by
				// utility type, and anything other than exactly one match counts as none.
				var dmdUnits = _allUnits.Where( x => (x.Name.ToLower() == mxMeter.Bills.UnitsDemand.ToLower() || x.Symbol.ToLower() == mxMeter.Bills.UnitsDemand.ToLower()) && x.UnitType == demandUnitType ).ToList();
				if(dmdUnits.Count > 1)
				{
					dmdUnits = dmdUnits.Where(x => x.UtilityType == mUtility.UtilityType).ToList();
				}
				demandUnit = (dmdUnits.Count == 1 ? dmdUnits[0] : null);
			}

			if (demandUnit == null)
			{
				switch( mUtility.UtilityType)
				{
					case UtilityType.Electricity:
					case UtilityType.Electricity3Phase:
						demandUnit = _units[CommonUnitId.Kilowatt];
						break;
					case UtilityType.NaturalGas:
					case UtilityType.NaturalGasVol:
					case UtilityType.NaturalGasLgVol:
						demandUnit = _units[CommonUnitId.ThousandCubicFeet];
						break;
					case UtilityType.Steam:
						demandUnit = _units[CommonUnitId.MillionBtu];
						break;
					default:
						demandUnit = null;
						break;
				}
				usesDefaultDemandUnit = true;
			}

			// The energy unit is matched the same way, after "therms" is turned into "therm".
			var energyUnits = _allUnits.Where( x => (x.Name.ToLower() == mxMeter.Bills.UnitsEnergy.ToLower().Replace("therms","therm") || x.Symbol.ToLower() == mxMeter.Bills.UnitsEnergy.ToLower().Replace("therms","therm")) && x.UnitType == consumptionUnitType ).ToList();
			if (energyUnits.Count > 1)
			{
				energyUnits = energyUnits.Where(x => x.UtilityType == mUtility.UtilityType).ToList();
			}
			Unit consumptionUnit = energyUnits.Count == 1 ? energyUnits[0] : null;
			double diffPct = 0;
			// diffPct measures how far the matched unit's size relative to kWh is from the Metrix
			// energy conversion factor. A unit 1000 times kWh with a factor of 1000 gives 0% and
			// is kept. With a factor of 1010, |1000 / 1010 - 1| is about 0.99%, above the 0.5%
			// limit, so the default unit is used instead.
			if( consumptionUnit != null )
				diffPct = Math.Abs(consumptionUnit.Multiplier / _units[CommonUnitId.Kwh].Multiplier / mxMeter.Bills.EnergyConversionFactor - 1) * 100;
			bool usesDefaultConsumptionUnit = false;
			if(consumptionUnit == null || diffPct > 0.5)
			{
				switch( mUtility.UtilityType)
				{
					case UtilityType.Electricity:
					case UtilityType.Electricity3Phase:
						consumptionUnit = _units[CommonUnitId.Kwh];
						break;
					case UtilityType.NaturalGas:
					case UtilityType.NaturalGasVol:
					case UtilityType.NaturalGasLgVol:
						consumptionUnit = _units[CommonUnitId.Therm];
						break;
					case UtilityType.Steam:
						consumptionUnit = _units[CommonUnitId.MlbPound];
						break;
					default:
						consumptionUnit = null;
						break;
				}
				usesDefaultConsumptionUnit = true;
			}

			foreach (MetrixCom.IBill mxBill in mxMeter.Bills)
			{
				try
				{
					// Dates Block

					DateTime reportingMonth = MetrixHelper.CalculateReportingMonth(mxBill.Date, mxMeter.BillCutOffDay, mxMeter.BillCutOffType);

					var bill = new Bill
					{
						Meter = meter,
						EndDate = mxBill.Date,
						PeriodMonth = reportingMonth.ToPeriodMonth(),
						CreditCost = mxBill.CreditCost,
						Estimated = mxBill.Estimated,
						MiscCost = mxBill.MiscCost,
						TaxCost = mxBill.TaxCost,
						TotalCost = mxBill.TotalCost
					};

					meter.Bills.Add(bill);

					// Consumption & Cost Block

					foreach (var touType in meter.MeterTouTypes.Keys)
					{
						// Number of TOU columns Metrix holds for this type. Types other than PF,
						// Demand and Consumption get 0 and therefore no BillItem.
						int numTouItems;
						switch( touType )
						{
							case TouType.PF:
								numTouItems = mxMeter.Bills.NumTOU_PF;
								break;
							case TouType.Demand:
								numTouItems = mxMeter.Bills.NumTOU_Demand;
								break;
							case TouType.Consumption:
								numTouItems = mxMeter.Bills.NumTOU_Energy;
								break;
							default:
								numTouItems = 0;
								break;
						}
						var mTouTypeE = default(MeterTouType);
						if (numTouItems > 0 && meter.MeterTouTypes.TryGetValue(touType, out mTouTypeE))
						{
							var billItem = new BillItem
							{
								Bill = bill,
								TouType = touType
							};
							bill.BillItems.Add(billItem);

							MetrixCom.TOU_Type touTypeMx;
							switch (touType)
							{
								case TouType.Demand:
									if (usesDefaultDemandUnit)
									{
										billItem.OnPeakUsage = UnitConversionHelpers.ConvertToDatabase(
											(double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, MetrixCom.TOU_Type.Demand).Usage * mxMeter.Bills.DemandConversionFactor), demandUnit);
										// Periods beyond on-peak are read only when Metrix has
										// enough columns: off-peak needs two, part-peak three and
										// super-off-peak four. The rest stay null.
										billItem.OffPeakUsage =
											numTouItems > 1
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, MetrixCom.TOU_Type.Demand).Usage * mxMeter.Bills.DemandConversionFactor), demandUnit)
												: (double?)null;
										billItem.PartPeakUsage =
											numTouItems > 2
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, MetrixCom.TOU_Type.Demand).Usage * mxMeter.Bills.DemandConversionFactor), demandUnit)
												: (double?)null;
										billItem.SuperOffPeakUsage =
											numTouItems > 3
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, MetrixCom.TOU_Type.Demand).Usage * mxMeter.Bills.DemandConversionFactor), demandUnit)
												: (double?)null;
									}
									else
									{
										var mxBillItemDemand = mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, MetrixCom.TOU_Type.Demand);
										billItem.OnPeakUsage = UnitConversionHelpers.ConvertToDatabase((double)mxBillItemDemand.Usage, demandUnit);
										billItem.OffPeakUsage =
											numTouItems > 1
												? UnitConversionHelpers.ConvertToDatabase((double)mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, MetrixCom.TOU_Type.Demand).Usage, demandUnit)
												: (double?)null;
										billItem.PartPeakUsage =
											numTouItems > 2
												? UnitConversionHelpers.ConvertToDatabase((double)mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, MetrixCom.TOU_Type.Demand).Usage, demandUnit)
												: (double?)null;
										billItem.SuperOffPeakUsage =
											numTouItems > 3
												? UnitConversionHelpers.ConvertToDatabase((double)mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, MetrixCom.TOU_Type.Demand).Usage, demandUnit)
												: (double?)null;
									}

									break;
								case TouType.Consumption:
									if (usesDefaultConsumptionUnit)
									{
										var quantity = mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, MetrixCom.TOU_Type.Energy).Usage;
										if( quantity != 0 )
											quantity *= mxMeter.Bills.EnergyConversionFactor;
										billItem.OnPeakUsage =
											UnitConversionHelpers.ConvertToDatabase(quantity, consumptionUnit);
										billItem.OffPeakUsage =
											numTouItems > 1
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, MetrixCom.TOU_Type.Energy).Usage * mxMeter.Bills.EnergyConversionFactor), consumptionUnit)
												: (double?)null;
										billItem.PartPeakUsage =
											numTouItems > 2
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, MetrixCom.TOU_Type.Energy).Usage * mxMeter.Bills.EnergyConversionFactor), consumptionUnit)
												: (double?)null;
										billItem.SuperOffPeakUsage =
											numTouItems > 3
												? UnitConversionHelpers.ConvertToDatabase((double)(mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, MetrixCom.TOU_Type.Energy).Usage * mxMeter.Bills.EnergyConversionFactor), consumptionUnit)
												: (double?)null;
									}
									else
									{
										billItem.OnPeakUsage =
											UnitConversionHelpers.ConvertToDatabase(mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, MetrixCom.TOU_Type.Energy).Usage, consumptionUnit);
										billItem.OffPeakUsage =
											numTouItems > 1
												? UnitConversionHelpers.ConvertToDatabase(mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, MetrixCom.TOU_Type.Energy).Usage, consumptionUnit)
												: (double?)null;
										billItem.PartPeakUsage =
											numTouItems > 2
												? UnitConversionHelpers.ConvertToDatabase(mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, MetrixCom.TOU_Type.Energy).Usage, consumptionUnit)
												: (double?)null;
										billItem.SuperOffPeakUsage =
											numTouItems > 3
												? UnitConversionHelpers.ConvertToDatabase(mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, MetrixCom.TOU_Type.Energy).Usage, consumptionUnit)
												: (double?)null;
									}
									break;
								case TouType.PF:
									// Power factor is stored as a fraction, so 92 becomes 0.92,
									// and it needs no unit conversion.
									billItem.OnPeakUsage = mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, MetrixCom.TOU_Type.PF).Usage / 100d;
									billItem.OffPeakUsage =
										numTouItems > 1 ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, MetrixCom.TOU_Type.PF).Usage / 100d : (double?)null;
									billItem.PartPeakUsage =
										numTouItems > 2 ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, MetrixCom.TOU_Type.PF).Usage / 100d : (double?)null;
									billItem.SuperOffPeakUsage =
										numTouItems > 3 ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, MetrixCom.TOU_Type.PF).Usage / 100d : (double?)null;
									break;
							}

							// Import TOU Bill costs

							touTypeMx = touType == TouType.Demand ? TOU_Type.Demand :
									(touType == TouType.Consumption ? TOU_Type.Energy : TOU_Type.Monthly);

							// Costs are read only when detailed cost is on, and off-, part- and
							// super-off-peak costs also need that period. Costs for types other
							// than Demand and Consumption come from Metrix's Monthly item.
							billItem.OnPeakCost = mTouTypeE.HasDetailedCost ? mxBill.ItemByTOU(MetrixCom.TOU_Period.On_Pk, touTypeMx).Cost : (decimal?)null;
							billItem.OffPeakCost = (mTouTypeE.HasOffPeak && mTouTypeE.HasDetailedCost) ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Off_Pk, touTypeMx).Cost : (decimal?)null;
							billItem.PartPeakCost = (mTouTypeE.HasPartPeak && mTouTypeE.HasDetailedCost) ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Part_Pk, touTypeMx).Cost : (decimal?)null;
							billItem.SuperOffPeakCost = (mTouTypeE.HasSuperOffPeak && mTouTypeE.HasDetailedCost) ? mxBill.ItemByTOU(MetrixCom.TOU_Period.Sup_Off_Pk, touTypeMx).Cost : (decimal?)null;

						}
					}
				}
				catch (Exception ex)
				{
					AddToFailList("Bill", string.Format("{0}, Meter: {1}, Area: {2}, Site: {3} - Error Message: {4}", mxBill.Date.ToShortDateString(), mxMeter.MeterName, mxMeter.Parent.AreaName, mxMeter.Parent.Parent.SiteName, ex.Message));
				}
			}
		}

		/// <summary>
		/// Copies Metrix bill exclusions into each tuning's ExcludedBillsJson. The tuning's period
		/// and type are mapped back to Metrix enums, the reverse of GetTuningEquation. Every
		/// imported bill that shares an end date with an excluded Metrix bill contributes its Id,
		/// so two imported bills with that date both count. This runs after the meter is saved
		/// because it records bill Ids.
		/// </summary>
		private void ImportExcludedBills(Meter meter, MetrixCom.IMeter mxMeter)
		{

			foreach (var t in meter.Tunings)
			{
				TOU_Period touPeriod;
				switch (t.TouPeriod)
				{
					case TouPeriod.OffPeak:
						touPeriod = TOU_Period.Off_Pk;
						break;
					case TouPeriod.OnPeak:
						touPeriod = TOU_Period.On_Pk;
						break;
					case TouPeriod.PartPeak:
						touPeriod = TOU_Period.Part_Pk;
						break;
					case TouPeriod.SumMax:
						touPeriod = TOU_Period.Sum_TOU;
						break;
					case TouPeriod.SuperOffPeak:
						touPeriod = TOU_Period.Sup_Off_Pk;
						break;
					default:
						touPeriod = TOU_Period.Sum_TOU;
						break;
				}

				TOU_Type touType;
				switch (t.TouType)
				{
					case TouType.BilledDemand:
						touType = TOU_Type.BilledDemand;
						break;
					case TouType.Demand:
						touType = TOU_Type.Demand;
						break;
					case TouType.Consumption:
						touType = TOU_Type.Energy;
						break;
					case TouType.PF:
						touType = TOU_Type.PF;
						break;
					case TouType.Supply:
						touType = TOU_Type.Supply;
						break;
					default:
						touType = TOU_Type.Energy;
						break;
				}

				var excludedBills = new List<long>();

				foreach (MetrixCom.IBill b in mxMeter.Bills)
				{
					if (b.ItemByTOU(touPeriod, touType).Excluded)
					{
						foreach (Bill bill in meter.Bills)
						{
							if (bill.EndDate == b.Date)
							{
								excludedBills.Add(bill.Id);
							}
						}
					}
				}

				// Tunings with no exclusions keep the "[]" set in GetTuningEquation and are not
				// saved again here. Otherwise the list becomes a JSON array such as [12,15].
				if (excludedBills.Count > 0)
				{
					t.ExcludedBillsJson = JsonConvert.SerializeObject(excludedBills);
					_session.SaveOrUpdate(t);
				}
			}
		}

		private void AddToFailList(string objectType, string objectName)
		{
			// Stores "type: details", for example "Meter: Main, Area: East, Site: Plant - Error
			// Message: ...".
			_failList.Add(string.Format("{0}: {1}", objectType, objectName));
		}

		private void SaveFailList()
		{
			if (_failList.Count > 0)
			{
				// The fail file sits beside the project file with its extension replaced, so
				// project.mx becomes project.import_fails.txt. An existing file is overwritten,
				// and no file is written when nothing failed.
				var fails = _projectPath.Replace(Path.GetExtension(_projectPath), ".import_fails.txt");
				File.WriteAllLines(fails, _failList);
			}
		}

		/// <summary>
		/// True when the last Load recorded at least one failure, since failures are cleared at the
		/// start of each Load.
		/// </summary>
		public bool HasFails => _failList.Count > 0;

		#endregion Loader Functions
	}
}
