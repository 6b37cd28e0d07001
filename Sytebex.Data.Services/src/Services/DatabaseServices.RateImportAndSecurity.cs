/*
 * Copies rate groups with all their rates, charges and periods from another project database into
 * the active one, and reads and writes the project record, the security audit log and the
 * encrypted security settings. The copy has two stages: the full rate-group tree of a source
 * database can be read first, so groups can be chosen, and the choice is then passed to the
 * import. The import reads from a separately opened source database and writes to the active
 * database, saving each parent entity before its children. All the security methods read or write
 * single rows through short-lived sessions on the active database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.BusinessLogic.Security;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Microsoft.Win32;
using NHibernate;
using NHibernate.Linq;
using NHibernate.SqlCommand;
using NHibernate.Transform;
using NHibernate.Criterion;
using NHibernate.Type;


namespace Sytebex.Data.Services
{
    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        /// <summary>
        /// Reads the entire rate-group tree of the database at the given path in one query. Left
        /// joins keep groups that have no rates, charges or provider. The joins multiply rows: a
        /// group with 2 rates of 3 consumption items each yields 6 rows. DistinctRootEntity then
        /// folds these back into one RateGroup. List runs before the session and the controller are
        /// disposed, so the joined collections are already loaded when the caller reads them.
        /// </summary>
        public IList<RateGroup> GetRateGroupsStructure(string sourceProjectPath)
        {
            using (var controller = new InPlaceDatabaseController())
            {
                controller.OpenDatabase(sourceProjectPath);

                using (var session = ((INHibernate)controller.Database).SessionFactory.OpenSession())
                {
                    // These null locals only serve as alias handles inside the QueryOver
                    // expressions below and are never assigned.
                    RateGroup rateGroup = null;
                    Rate rate = null;
                    RateConsumptionItem consumptionItem = null;
                    RateConsumptionTOUPeriod consumptionTOUperiod = null;
                    RateConsumptionThreshold consumptionThresholds = null;
                    RateConsumptionCharge consumptionCharges = null;
                    RateDemandItem demandItem = null;
                    RateDemandTOUPeriod demandTOUperiod = null;
                    RateMaxMinMonthlyItem maxMinMonthlyItem = null;
                    VariableCharge variableCharge = null;
                    VariableChargeValue variableChargeValue = null;
                    UtilityProvider utilityProvider = null;

                    return
                        session.QueryOver(() => rateGroup)
                            .Left.JoinAlias(() => rateGroup.Rates, () => rate)
                            .Left.JoinAlias(() => rate.RateConsumptionItems, () => consumptionItem)
                            .Left.JoinAlias(() => consumptionItem.RateConsumptionTOUPeriods, () => consumptionTOUperiod)
                            .Left.JoinAlias(() => consumptionTOUperiod.RateConsumptionThresholds, () => consumptionThresholds)
                            .Left.JoinAlias(() => consumptionTOUperiod.RateConsumptionCharges, () => consumptionCharges)
                            .Left.JoinAlias(() => rate.RateDemandItems, () => demandItem)
                            .Left.JoinAlias(() => demandItem.RateDemandTOUPeriods, () => demandTOUperiod)
                            .Left.JoinAlias(() => rate.RateMaxMinMonthlyItems, () => maxMinMonthlyItem)
                            .Left.JoinAlias(() => rateGroup.UtilityProvider, () => utilityProvider)
                            .Left.JoinAlias(() => rateGroup.VariableCharges, () => variableCharge)
                            .Left.JoinAlias(() => variableCharge.VariableChargeValues, () => variableChargeValue)
                            .TransformUsing(Transformers.DistinctRootEntity)
                            .List();
                }
            }
        }
        /// <summary>
        /// Passing null imports every rate group in the source. Otherwise only the given groups are
        /// imported, and each of their rates and variable charges is looked up again by Id in the
        /// source. The source database stays open until the using block ends, so each of those
        /// reloads can still run.
        /// </summary>
        public void ImportRateGroups(string sourceProjectPath, IList<RateGroup> sourceRateGroups = null)
        {
            using (var controller = new InPlaceDatabaseController())
            {
                controller.OpenDatabase(sourceProjectPath);
                var sourceDatabase = controller.Database;

                // The source session runs on an explicitly opened connection. It is disposed
                // before that connection, and both are disposed before the controller that owns
                // the database.
                using (var sourceConnection = sourceDatabase.OpenConnection())
                using (var sourceSession = ((INHibernate)sourceDatabase).SessionFactory.OpenSession(sourceConnection))
                using (var targetSession = _database.SessionFactory.OpenSession())
                {
                    // Use the Active Project Record, because the passed in Project Record, almost certainly came from an 
                    // entirely different instance of the database (Future Project)
                    var project = targetSession.Query<Project>().FirstOrDefault();

                    // If we don't have any input, select all RateGroups from the source
                    sourceRateGroups = sourceRateGroups ?? sourceSession.QueryOver<RateGroup>().List();
                    // There is one flush per imported group, at the end of the loop body.
                    foreach (var sourceRateGroup in sourceRateGroups)
                    {
                        var rateGroup = new RateGroup
                                        {
                                            Name = sourceRateGroup.Name,
                                            Project = project
                                        };
                        // The utility is matched in the target database by the source utility's
                        // Id; Single throws if no target utility, or more than one, has that Id.
                        rateGroup.Utility = targetSession.Query<Utility>().Single(u => u.Id == sourceRateGroup.Utility.Id);

                        // Verify that the UtilityProvider name already exists in the Utility chosen.
                        var utilityProvider =
                            GetUtilityProvidersByUtilityId(rateGroup.Utility.Id)
                                .FirstOrDefault(p => p.Name == sourceRateGroup.UtilityProvider.Name);
                        // Providers are matched by name within the chosen utility, so an existing
                        // provider is reused and a new one is created only when no name matches.
                        if (utilityProvider == null)
                        {
                            utilityProvider = new UtilityProvider
                                              {
                                                  Name = sourceRateGroup.UtilityProvider.Name,
                                              };
                            targetSession.Save(utilityProvider);
                            // This flush writes the new provider before the link row that refers
                            // to it is created.
                            targetSession.Flush();

                            // Update cross references
                            var utilityProviderUtility = new UtilityProviderUtility
                                                         {
                                                             UtilityProvider = utilityProvider,
                                                             Utility = rateGroup.Utility
                                                         };
                            targetSession.Save(utilityProviderUtility);
                            targetSession.Flush();
                        }

                        rateGroup.UtilityProvider = utilityProvider;
                        // The group is saved before its rates and variable charges because each of
                        // them is pointed at this new group.
                        targetSession.Save(rateGroup);

                        foreach (var sourceRate in sourceRateGroup.Rates)
                        {
                            // The source rate is reloaded with eager fetches so that its child
                            // collections are loaded inside the source session, and the new target
                            // Rate is built from that result.
                            var rate = new Rate(sourceSession.QueryOver<Rate>().Where(x => x.Id == sourceRate.Id)
                                                     .Fetch(x => x.RateGroup).Eager
                                                     .Fetch(x => x.RateGroup.UtilityProvider).Eager
                                                     .Fetch(x => x.RateConsumptionItems).Eager
                                                     .Fetch(x => x.RateDemandItems).Eager
                                                     .Fetch(x => x.RatePowerFactorItem).Eager
                                                     .Fetch(x => x.RateMaxMinMonthlyItems).Eager
                                                     .TransformUsing(Transformers.DistinctRootEntity)
                                                     .SingleOrDefault());


                            rate.RateGroup = rateGroup;
                            targetSession.Save(rate);

                            // The children are saved top-down: consumption item, then its TOU
                            // periods, then each period's charges and thresholds. The demand,
                            // power factor and max/min items below follow the same parent-first
                            // order.
                            foreach (var rateConsumptionItem in rate.RateConsumptionItems)
                            {
                                targetSession.Save(rateConsumptionItem);

                                foreach (var rateConsumptionTOUPeriod in rateConsumptionItem.RateConsumptionTOUPeriods)
                                {
                                    targetSession.Save(rateConsumptionTOUPeriod);

                                    foreach (var rateConsumptionCharge in rateConsumptionTOUPeriod.RateConsumptionCharges)
                                    {
                                        targetSession.Save(rateConsumptionCharge);
                                    }

                                    foreach (var rateConsumptionThreshold in rateConsumptionTOUPeriod.RateConsumptionThresholds)
                                    {
                                        targetSession.Save(rateConsumptionThreshold);
                                    }
                                }
                            }

                            foreach (var rateDemandItem in rate.RateDemandItems)
                            {
                                targetSession.Save(rateDemandItem);
                                foreach (var rateDemandTOUPeriod in rateDemandItem.RateDemandTOUPeriods)
                                {
                                    targetSession.Save(rateDemandTOUPeriod);
                                }
                            }

                            // A rate may have no power factor item, and this branch then saves no
                            // power factor charges.
                            if (rate.RatePowerFactorItem != null)
                            {
                                targetSession.Save(rate.RatePowerFactorItem);

                                foreach (var ratePowerFactorCharge in rate.RatePowerFactorItem.RatePowerFactorCharges)
                                {
                                    targetSession.Save(ratePowerFactorCharge);
                                }
                            }

                            foreach (var rateMaxMinMonthlyItem in rate.RateMaxMinMonthlyItems)
                            {
                                targetSession.Save(rateMaxMinMonthlyItem);
                            }

                            // Adding the rate keeps the in-memory collection of the new group in
                            // step with what was saved.
                            rateGroup.Rates.Add(rate);
                        }

                        foreach (var sourceVariableCharge in sourceRateGroup.VariableCharges)
                        {
                            // A variable charge is handled like a rate: it is reloaded with its
                            // values, rebuilt, re-parented to the new group and saved before its
                            // values.
                            var variableCharge = new VariableCharge(sourceSession.QueryOver<VariableCharge>().Where(x => x.Id == sourceVariableCharge.Id)
                                                               .Fetch(x => x.RateGroup).Eager
                                                               .Fetch(x => x.RateGroup.Rates).Eager
                                                               .Fetch(x => x.VariableChargeValues).Eager
                                                               .TransformUsing(Transformers.DistinctRootEntity)
                                                               .SingleOrDefault());

                            variableCharge.RateGroup = rateGroup;
                            targetSession.Save(variableCharge);

                            foreach (var variableChargeValue in variableCharge.VariableChargeValues)
                            {
                                targetSession.Save(variableChargeValue);
                            }

                            rateGroup.VariableCharges.Add(variableCharge);
                        }

                        // Everything saved for this group, and for any new provider links, is
                        // written here before the next group starts.
                        targetSession.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// ProjectSettings is fetched eagerly so it can still be read after the session closes. A
        /// null result means either that there is no Project row or that the query threw, for
        /// example because SingleOrDefault found more than one row.
        /// </summary>
        public Project GetProjectInfo()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                try
                {
                    return session.Query<Project>()
                                   .Fetch(x => x.ProjectSettings)
                                   .SingleOrDefault();
                }
                catch { return null; }
            }
        }

        /// <summary>
        /// Opens the key with write access. Creating the key is attempted only when opening throws.
        /// A missing key makes OpenSubKey return null, so the method then returns null, as it does
        /// when the value itself is absent.
        /// </summary>
        private object GetRegistryValue(string key)
        {
            object result = null;
            RegistryKey registryKey = null;

            try
            {
                registryKey = Registry.CurrentUser.OpenSubKey(@"Software\Fennevex Energy Consulting\CyriRel", true);
            }
            catch
            {
                registryKey = Registry.CurrentUser.CreateSubKey(@"Software\Fennevex Energy Consulting\CyriRel");
            }

            if (registryKey != null)
            {
                result = registryKey.GetValue(key);
                registryKey.Close();
            }

            return result;
        }

        /// <summary>
        /// Writes through raw SQL, and ExecuteUpdate runs at once, so no flush is needed. The time
        /// is stored as an ISO 8601 round-trip string ending in Z, and null details are stored as
        /// an empty string.
        /// </summary>
        public void AddSecurityAudit(string action, string details = null)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                session.CreateSQLQuery("INSERT INTO SecurityAudit (AtUtc, Action, Details) VALUES (:t,:a,:d)")
                    .SetString("t", DateTime.UtcNow.ToString("o"))
                    .SetString("a", action)
                    .SetString("d", details ?? string.Empty)
                    .ExecuteUpdate();
            }
        }

        /// <summary>
        /// Returns every audit row. No ordering is applied, so the caller gets them in whatever
        /// order the database returns.
        /// </summary>
        public IList<SecurityAudit> GetSecurityAudit()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                return session.QueryOver<SecurityAudit>()
                              .List();
            }
        }

        /// <summary>
        /// The settings row with Id 1 must exist, or First throws. Its stored bytes are decrypted
        /// with the current project's DbFingerprint, so the envelope is read against this
        /// database's project settings.
        /// </summary>
        public SecurityDto GetSecurityDto()
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var projectSettings = session.GetCurrentProjectSettings();

                var securitySettings = session.Query<SecuritySettings>().Where(x => x.Id == 1).First();

                return SecurityEnvelopeUtils.DecryptSecurityEnvelope(securitySettings.ObjectData, projectSettings.DbFingerprint);
            }
        }

        /// <summary>
        /// The bytes are stored exactly as given, with no encryption here. Callers must therefore
        /// pass an envelope that GetSecurityDto can later decrypt with this database's fingerprint.
        /// </summary>
        public void SaveSecuritySettings(byte[] securityEnvelope)
        {
            using (var session = _database.SessionFactory.OpenSession())
            {
                var securitySettings = session.Query<SecuritySettings>().Where(x => x.Id == 1).First();
                securitySettings.ObjectData = securityEnvelope;

                session.SaveOrUpdate(securitySettings);
                // The explicit flush writes the change before the session is disposed, because
                // disposal alone does not send pending updates.
                session.Flush();
            }
        }

        public class SQLDebugOutput : EmptyInterceptor
        {
            public override SqlString OnPrepareStatement(SqlString sql)
            {
                return base.OnPrepareStatement(sql);
            }
        }

        private class TouPeriodFlags
        {
            public virtual bool HasOnPeak { get; set; }
            public virtual bool HasOffPeak { get; set; }
            public virtual bool HasPartPeak { get; set; }
            public virtual bool HasSuperOffPeak { get; set; }
            public virtual bool HasSuperOnPeak { get; set; }
        }
    }
}
