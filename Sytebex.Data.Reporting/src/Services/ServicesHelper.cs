/*
 * Static helpers that answer project-wide reporting questions. They find which reporting years and
 * latest bill month exist, which utilities, TOU periods, TOU types and units are in use, and
 * whether certain meter pricing options are set. Some methods run report query classes through
 * Dapper on a plain connection. Others use NHibernate sessions opened on a connection, or the
 * repository. Settings come from the single Project, whose StartingMonth moves the year
 * boundaries. Each method opens and disposes its own connection, so no state is carried between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;

using Sytebex.BusinessLogic.Helpers;
using Dapper;
using Sytebex.Data.Dapper;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Model;
using Sytebex.Data.Reporting.Filters;
using Sytebex.Data.Reporting.Queries;
using Sytebex.Data.Reporting.Reports;
using Sytebex.Data.Repository;

namespace Sytebex.Data.Reporting.Services
{
    public class ServicesHelper
    {
        /// <summary>
        /// Years are based on the project starting month.
        /// </summary>
        public static IList<int> GetAvailableReportingYears(IDatabase database, IRepository repository)
        {
            // GetProjectSettings uses Single(), so this throws unless exactly one Project exists.
            ProjectSettings projectSettings = GetProjectSettings(repository);

            List<int> startYears = new List<int>();
            // Queries bill months at project level with a filter on project Id 1.
            MinMaxBillPeriodMonthQuery sql = new MinMaxBillPeriodMonthQuery
            {
                Level = Level.Project,
                LevelFilter = { Level = Level.Project, Ids = { 1 } }
            };

            using (IDbConnection conn = database.OpenConnection())
            {
                MinMaxBillPeriodMonthQuery.Row row = conn.Query<MinMaxBillPeriodMonthQuery.Row>(sql.BuildSql()).FirstOrDefault();
                // A missing row or a zero max Id means there are no bills, so an empty list is
                // returned.
                if (row == null || (row.MaxPeriodMonthId == 0))
                {
                    return startYears;
                }

                PeriodMonth minPeriodMonth = ModelHelpers.NewPeriodMonth(row.MinPeriodMonthId); // first
                PeriodMonth maxPeriodMonth = ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId); // last

                // A month on or after StartingMonth counts toward the next calendar year's label.
                // With StartingMonth 7, a first bill in month 3 of year Y gives Y, and one in
                // month 9 of Y gives Y+1. With StartingMonth 1, the calendar year is always used.
                var firstYear = (projectSettings.StartingMonth == 1 || projectSettings.StartingMonth > minPeriodMonth.Month)
                    ? minPeriodMonth.Year
                    : minPeriodMonth.Year + 1;

                var lastYear = (projectSettings.StartingMonth == 1 || projectSettings.StartingMonth > maxPeriodMonth.Month)
                    ? maxPeriodMonth.Year
                    : maxPeriodMonth.Year + 1;

                // Every year from first to last is listed, including years in between that have no
                // bills.
                for (int y = firstYear; y <= lastYear; y++)
                {
                    startYears.Add(y);
                }

                return startYears;
            }
        }

        /// <summary>
        /// Runs the same min/max bill query as GetAvailableReportingYears and returns only the
        /// latest month, or null when no bills are found.
        /// </summary>
        public static PeriodMonth GetMaxBillPeriodMonth(IDatabase database, IRepository repository)
        {
            // The settings are not used, but the call still throws unless exactly one Project
            // exists.
            GetProjectSettings(repository);

            MinMaxBillPeriodMonthQuery sql = new MinMaxBillPeriodMonthQuery
            {
                Level = Level.Project,
                LevelFilter = { Level = Level.Project, Ids = { 1 } }
            };

            using (IDbConnection conn = database.OpenConnection())
            {
                MinMaxBillPeriodMonthQuery.Row row = conn.Query<MinMaxBillPeriodMonthQuery.Row>(sql.BuildSql()).FirstOrDefault();
                if (row == null || (row.MaxPeriodMonthId == 0))
                {
                    return null;
                }

                return ModelHelpers.NewPeriodMonth(row.MaxPeriodMonthId);
            }
        }

        /// <summary>
        /// Returns the largest TuningNumberOfBills over all meters, or 0 when there are no meters.
        /// </summary>
        public static int GetMaxTuningMonthCount(IDatabase database, IRepository repository)
        {
            using (IDbConnection conn = repository.database.OpenConnection())
            using (ISession session = repository.database.SessionFactory.OpenSession(conn))
            {
                var maxMeterBills = session.Query<Meter>().Select(x => x.TuningNumberOfBills);
                // Count is checked first, so Max is never evaluated over an empty set of meters.
                return maxMeterBills.Count() > 0 ? maxMeterBills.Max() : 0;
            }
        }

        /// <summary>
        /// Maps each utility's display name to its Id. The default utilityBaseType of -1 keeps
        /// every row, and any other value keeps only rows of that base type.
        /// </summary>
        public static Dictionary<string, long> GetProjectUtilities(IDatabase database, int utilityBaseType = -1)
        {
            Dictionary<string, long> utilities = new Dictionary<string, long>();

            ProjectUtilitiesQuery sql = new ProjectUtilitiesQuery
            {
                Level = Level.Project,
                LevelFilter = { Level = Level.Project, Ids = { 1 } }
            };

            using (IDbConnection conn = database.OpenConnection())
            {
                var rows = conn.Query<ProjectUtilitiesQuery.Row>(sql.BuildSql());
                if (rows != null)
                {
                    foreach (ProjectUtilitiesQuery.Row row in rows)
                    {
                        if ((utilityBaseType == -1) || (row.UtilityBaseType == utilityBaseType))
                        {
                            string displayName = string.Empty;
                            // The display name is read from the attribute on the matching
                            // UtilityType value. Any exception leaves it empty, and then the row's
                            // UtilityName is used instead.
                            try
                            {
                                displayName = Utils.GetDisplayAttribute((UtilityType)row.UtilityId);
                            }
                            catch
                            {
                            }

                            // Dictionary.Add throws if two rows end up with the same name.
                            utilities.Add(string.IsNullOrEmpty(displayName) ? row.UtilityName : displayName, row.UtilityId);
                        }
                    }
                }
            }

            return utilities;
        }

        /// <summary>
        /// Returns the TOU periods flagged in the query's first row, in a fixed order. SumMax is
        /// appended only when at least two periods exist. For example, OnPeak and OffPeak give
        /// [OnPeak, OffPeak, SumMax], OnPeak alone gives [OnPeak], and no row gives an empty list.
        /// </summary>
        public static IList<TouPeriod> GetProjectTouPeriods(IDatabase database)
        {
            List<TouPeriod> touPeriods = new List<TouPeriod>();

            ProjectTouPeriodsQuery sql = new ProjectTouPeriodsQuery();

            using (IDbConnection conn = database.OpenConnection())
            {
                var row = conn.Query<ProjectTouPeriodsQuery.Row>(sql.BuildSql()).FirstOrDefault();
                if (row != null)
                {
                    if (row.HasOnPeak)
                    {
                        touPeriods.Add(TouPeriod.OnPeak);
                    }

                    if (row.HasOffPeak)
                    {
                        touPeriods.Add(TouPeriod.OffPeak);
                    }

                    if (row.HasPartPeak)
                    {
                        touPeriods.Add(TouPeriod.PartPeak);
                    }

                    if (row.HasSuperOffPeak)
                    {
                        touPeriods.Add(TouPeriod.SuperOffPeak);
                    }

                    if (row.HasSuperOnPeak)
                    {
                        touPeriods.Add(TouPeriod.SuperOnPeak);
                    }
                }

                if (touPeriods.Count > 1)
                {
                    touPeriods.Add(TouPeriod.SumMax);
                }
            }

            return touPeriods;
        }

        /// <summary>
        /// Returns every unit that shares its upper-cased Symbol, UnitType and Multiplier with at
        /// least one other unit, counting only units whose multiplier is not 1.
        /// </summary>
        public static IList<Unit> GetCommonUnitsAcrossUtilityTypes(IRepository repository)
        {
            IList<Unit> duplicateUnits = new List<Unit>();

            using (IDbConnection dbConn = repository.database.OpenConnection())
            using (ISession session = repository.database.SessionFactory.OpenSession(dbConn))
            {
                // This query locates only duplicate units based on the same Symbol and Multiplier and returns the multiple instances of each of these units
                // Create the temporary table

                string sqlTempTable = @"create temporary table if not exists tmp_multipliers(
                                            Symbol text,
                                            UnitType int,
                                            Multiplier double,
                                            Cnt int)";
                // A temporary table belongs to one connection, so every step runs through this
                // session in order: create, clear, fill, then join. "if not exists" lets a table
                // that survives on the connection be reused.
                session.CreateSQLQuery(sqlTempTable).ExecuteUpdate();

                // Truncate the temp table in case it was not disposed of the prior time this report was run
                string sqlTruncateTempTable = "delete from tmp_multipliers";
                session.CreateSQLQuery(sqlTruncateTempTable).ExecuteUpdate();

                // Fill the temp table 
                string sqlInsert = @"
                        insert into tmp_multipliers
                        select upper(Symbol) as Symbol, UnitType, Multiplier, count(*) as cnt 
                        from Unit
                        where multiplier <> 1
                        group by upper(Symbol), UnitType, Multiplier
                        having count(*) > 1";
                // HAVING keeps only repeated groups. Two units with symbols "kw" and "KW", the
                // same type and multiplier 1000 form one group with count 2, and the join below
                // returns both units.
                session.CreateSQLQuery(sqlInsert).ExecuteUpdate();

                // Query the temp table
                string sqlDuplicates = "select u.Id from unit u inner join tmp_multipliers t on upper(u.Symbol) = t.Symbol and u.Multiplier = t.Multiplier and u.UnitType = t.UnitType";

                var duplicateIds = session.CreateSQLQuery(sqlDuplicates).List();
                foreach (var v in duplicateIds)
                {
                    // Each Id is loaded with its own repository lookup.
                    duplicateUnits.Add(repository.Find<Unit>(v));
                }
            }

            return duplicateUnits;
        }

        /// <summary>
        /// Single() throws when there are no Project rows or more than one.
        /// </summary>
        public static ProjectSettings GetProjectSettings(IRepository repository)
        {
            return repository.FindAll<Project>().Single().ProjectSettings;
        }

        /// <summary>
        /// Returns the first unit whose Name matches exactly, or null.
        /// </summary>
        public static Unit GetUnitByName(IRepository repository, string unitName)
        {
            return repository.Find<Unit>(u => u.Name == unitName).FirstOrDefault();
        }

        public static Utility GetUtilityById(IRepository repository, long utilityId)
        {
            return repository.Find<Utility>(u => u.Id == utilityId).FirstOrDefault();
        }

        /// <summary>
        /// Works in two steps. It first collects the Ids of meters on the utility, then loads their
        /// MeterTouType rows and returns each TouType once.
        /// </summary>
        public static IList<TouType> GetTouTypesByUtilityId(IRepository repository, long utilityId)
        {
            using (IDbConnection dbConn = repository.database.OpenConnection())
            using (ISession session = repository.database.SessionFactory.OpenSession(dbConn))
            {
                List<long> meterIds = session.Query<Meter>().Where(x => x.Utility.Id == utilityId).Select(x => x.Id).ToList();
                var touTypes = session.QueryOver<MeterTouType>().WhereRestrictionOn(x => x.Meter.Id).IsIn(meterIds).List().Select(x => x.TouType);

                return touTypes.Distinct().ToList();
            }
        }

        /// <summary>
        /// Returns null when no UtilityTouType exists for this utility and TOU type. The enums are
        /// compared as ints inside the query.
        /// </summary>
        public static Unit GetUtilityTouTypeDefaultUnit(IRepository repository, long utilityId, TouType touType)
        {
            UtilityTouType utilityTouType = repository.Find<UtilityTouType>(u => u.Utility.Id == utilityId && (int)u.TouType == (int)touType).FirstOrDefault();
            if (utilityTouType == null)
            {
                return null;
            }

            return utilityTouType.DefaultUnit;
        }

        /// <summary>
        /// Returns each distinct, non-null DisplayUnit from the MeterTouType rows of this utility's
        /// meters that have the given TOU type.
        /// </summary>
        public static IList<Unit> GetUtilityMeterTouTypetUnits(IRepository repository, long utilityId, TouType touType)
        {
            using (IDbConnection dbConn = repository.database.OpenConnection())
            using (ISession session = repository.database.SessionFactory.OpenSession(dbConn))
            {
                List<long> meterIds = session.Query<Meter>().Where(x => x.Utility.Id == utilityId).Select(x => x.Id).ToList();
                var units = session.QueryOver<MeterTouType>().WhereRestrictionOn(x => x.Meter.Id).IsIn(meterIds).Where(x => (int)x.TouType == (int)touType).List().Select(x => x.DisplayUnit).Where(x => x != null);
                return units.Distinct().ToList();
            }
        }

        /// <summary>
        /// Only Ytd requests are changed; other options keep their dates.
        /// </summary>
        public static void SetYtdRequestDate(DataRequestDateRange inRequest, ProjectSettings projectSettings)
        {
            // With StartingMonth 1, the range starts on January 1 of the current year. With
            // StartingMonth 7, it starts in month 7 of this year when the current month is 9, and
            // in month 7 of last year when the current month is 3. The end date is the current
            // time.
            if (inRequest.DateRangeOption == DateRangeParameterOption.Ytd)
            {
                var currentYearStart = new DateTime(DateTime.Now.Year, 1, 1);
                if (projectSettings.StartingMonth != 1)
                {
                    if (DateTime.Now.Month >= projectSettings.StartingMonth)
                    {
                        currentYearStart = new DateTime(DateTime.Now.Year, projectSettings.StartingMonth, 1);
                    }
                    else
                    {
                        currentYearStart = new DateTime((DateTime.Now.Year - 1), projectSettings.StartingMonth, 1);
                    }
                }

                inRequest.StartDate = currentYearStart;
                inRequest.EndDate = DateTime.Now;
            }
        }

        /// <summary>
        /// True if any meter uses utility-rate pricing or any minimum rule: monthly-minimum mode, a
        /// positive minimum demand, or a positive minimum usage.
        /// </summary>
        public static bool IsModeledOrMinimumRatesUsed(IRepository repository)
        {
            return repository.Find<Meter>(x => (int)x.PricingMode == (int)PricingModeKind.UtilityRate
                || (int)x.PricingMinimumMode == (int)PricingMinimumKind.MonthlyMinimum
                || x.PricingMinimumDemand > 0
                || x.PricingMinimumUsage > 0).Any();
        }

        /// <summary>
        /// True if any meter has IsUsingYear1Tuning set.
        /// </summary>
        public static bool IsYear1OptionUsed(IRepository repository)
        {
            return repository.Find<Meter>(x => x.IsUsingYear1Tuning).Any();
        }
    }
}
