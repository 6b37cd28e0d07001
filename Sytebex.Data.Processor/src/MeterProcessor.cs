/*
 * Recomputes all scenario results for one meter and replaces the stored rows. Calculate loads the
 * meter, its monthly minimum and maximum rows and the variables that apply to it through an
 * NHibernate session. Process then runs the selected meter processors over that in-memory graph,
 * and each processor fills meter.Scenarios. AssignIds runs next on a stateless session.
 * DeleteScenarios and WriteScenarios then share one transaction on the same connection. All of
 * this runs in one order: nothing touches the database rows until every processor has finished.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using Sytebex.BusinessLogic.Extensions;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Processor.ConcreteProcessors;
using Sytebex.Data.SQLMapping;
using NHibernate;
using NHibernate.Engine;
using NHibernate.Linq;
using NHibernate.Transform;

namespace Sytebex.Data.Processor
{
    public partial class MeterProcessor
    {

        /// <summary>
        /// Rebuilds every scenario of one meter: computes in memory, assigns ids, then clears the
        /// stored results and writes the new ones in one transaction. Computation finishes before
        /// the delete, so a failing processor leaves the old results in place.
        /// </summary>
        public void Calculate(ExecutionContext context, long meterId)
        {
            Meter meter = null;

            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            {
                // Manual flush means NHibernate writes nothing unless Flush is called, so the
                // collections replaced on the loaded meter below are never sent back as updates.
                session.FlushMode = FlushMode.Manual;
                meter = session.Get<Meter>(meterId);
                // These lists are queried and attached explicitly, so processors see them without
                // relying on lazy loading once the session is gone.
                meter.MeterMonthlyMinimums = session.QueryOver<MeterMonthlyMinimum>().Where(x => x.Meter.Id == meterId).List();
                meter.MeterMonthlyMaximums = session.QueryOver<MeterMonthlyMaximum>().Where(x => x.Meter.Id == meterId).List();
                // A fresh dictionary means every processor starts from no scenarios, and prior
                // results on the entity are ignored.
                meter.Scenarios = new Dictionary<ScenarioType, Scenario>();

                var vars = GetVariablesByMeterId(session, meterId);

                Process(meter, vars);
                // Clearing detaches the meter graph before the session is disposed, so later steps
                // work on plain objects.
                session.Clear();
            }

            using (var session = ((INHibernate)context.Database).SessionFactory.OpenStatelessSession(context.Connection))
            {
                // The cast exposes NHibernate's internal session services to AssignIds, on the
                // same connection and before the transaction opens.
                AssignIds((ISessionImplementor)session, meter);
            }

            using (var transaction = context.Connection.BeginTransaction())
            {
                // Runs inside the write transaction, so a failure while writing keeps the old
                // results.
                DeleteScenarios(context.Connection, meterId);
                WriteScenarios(context.Connection, meter);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Only processors whose NormalizationMethod is in this list run. The default enables all
        /// three methods, so narrowing it (for example to BillDate only) skips every CutOff and
        /// Proration processor.
        /// </summary>
        public IList<NormalizationMethod> NormalizationMethods { get; set; } = new List<NormalizationMethod>() { NormalizationMethod.BillDate, NormalizationMethod.CutOff, NormalizationMethod.Proration };

        /// <summary>
        /// This list holds 24 entries: eight families with three variants each. Process runs the
        /// ones that pass its filter in this list order.
        /// </summary>
        public IList<IMeterProcessor> Processors { get; set; } = new List<IMeterProcessor>()
        {
            new ActualByBillDateProcessor(),
            new ActualByReportingDateProcessor(),
            new ActualProratedProcessor(),
            new BaselineByBillDateProcessor(),
            new BaselineByBillCutOffDateProcessor(),
            new BaselineProratedProcessor(),
            new PrelimBaselineByBillDateProcessor(),
            new PrelimBaselineByBillCutOffDateProcessor(),
            new PrelimBaselineProratedProcessor(),
            new FitlineByBillDateProcessor(),
            new FitlineByBillCutOffDateProcessor(),
            new FitlineProratedProcessor(),
            new SimActualByBillDateProcessor(),
            new SimActualByBillCutOffDateProcessor(),
            new SimActualProratedProcessor(),
            new TargetByBillDateProcessor(),
            new TargetByBillCutOffDateProcessor(),
            new TargetProratedProcessor(),
            new PostRetrofitBaselineByBillDateProcessor(),
            new PostRetrofitBaselineByBillCutOffDateProcessor(),
            new PostRetrofitBaselineProratedProcessor(),
            new PostRetrofitFitlineByBillDateProcessor(),
            new PostRetrofitFitlineByBillCutOffDateProcessor(),
            new PostRetrofitFitlineProratedProcessor()
        };

        public void Process(Meter meter, IList<Variable> variables = null)
        {
            // This reads through Area, Site and Project, so all three must be reachable from the
            // meter.
            var method = meter.Area.Site.Project.ProjectSettings.BaselineMethod;

            // A processor runs only when it matches an enabled normalization method and also lists
            // the project's baseline method. A processor with an empty BaselineMethods list never
            // passes.
            var processors = Processors.Where(x => NormalizationMethods.Contains(x.NormalizationMethod) && x.BaselineMethods.Contains(method)).ToList();

            // The three Year1 processors are appended after filtering, so neither the
            // NormalizationMethods nor the baseline-method check applies to them, and they run
            // last.
            if (meter.IsUsingYear1Tuning)
            {
                processors.Add(new Year1BaselineByBillDateProcessor());
                processors.Add(new Year1BaselineByBillCutOffDateProcessor());
                processors.Add(new Year1BaselineProratedProcessor());
            }

            foreach (var processor in processors)
            {
                // variables may be null when Process is called directly with the default argument.
                processor.Process(meter, variables);
            }

        }

        #region Delete, Get, Write, Counts

        public void DeleteScenarios(IDbConnection connection, long meterId)
        {
            // Item and bill tables are cleared before Scenario, which is the reverse of the insert
            // order in WriteScenarios. The meter id is a long, so it is placed straight into the
            // SQL text.
            new SqlBuilder()
                                .AddLine($"DELETE FROM {$"{Naming.TMYBill}"} Where {Naming.Meter}_Id = {meterId};")
                                .AddLine($"DELETE FROM {$"{Naming.NormalizedBillItem}"} Where {Naming.Meter}_Id = {meterId};")
                                .AddLine($"DELETE FROM {$"{Naming.NormalizedBill}"} Where {Naming.Meter}_Id = {meterId};")
                                .AddLine($"DELETE FROM {$"{Naming.CalculatedBillItem}"} Where {Naming.Meter}_Id = {meterId};")
                                .AddLine($"DELETE FROM {$"{Naming.CalculatedBill}"} Where {Naming.Meter}_Id = {meterId};")
                                .AddLine($"DELETE FROM {$"{Naming.Scenario}"} Where {Naming.Meter}_Id = {meterId};")
                                .ExecuteNonQuery(connection);
        }

        public IList<Variable> GetVariablesByMeterId(ISession session, long meterId)
        {
            Variable variable = null;
            VariableDefinition variableDefinition = null;
            VariableAdjustment variableAdjustments = null;

            Meter meter = session.Get<Meter>(meterId);
            // A variable is included if it is attached to the meter, the meter's area, its site or
            // its project. The left join loads adjustments, and DistinctRootEntity collapses the
            // duplicate rows the join produces for a variable with several adjustments.
            var variables = session.QueryOver<Variable>(() => variable)
                .Where(x => (x.Meter != null && x.Meter.Id == meter.Id) || (x.Area != null && x.Area.Id == meter.Area.Id) || (x.Site != null && x.Site.Id == meter.Area.Site.Id) || (x.Project != null && x.Project.Id == meter.Area.Site.Project.Id))
                .Left.JoinAlias(() => variable.VariableAdjustments, () => variableAdjustments)
                .TransformUsing(Transformers.DistinctRootEntity)
                .List();

            // This issues one extra query per variable, replacing each VariableDefinition with one
            // whose register items are fetched eagerly.
            foreach (var _var in variables)
            {
                //Eager loading has to be used in this situation as there may be instances where there are no Variables corresponding to a VariableDefinition (and the variables are lazy loaded)
                _var.VariableDefinition = session.QueryOver<VariableDefinition>(() => variableDefinition)
                        .Where(x => x.Id == _var.VariableDefinition.Id).Fetch(x => x.VariableRegisterItems).Eager
                        .TransformUsing(Transformers.DistinctRootEntity)
                        .SingleOrDefault();
            }


            return variables;
        }

        /// <summary>
        /// Inserts parents before children so each child's parent row already exists. Only items
        /// marked as used, and the calculated bills' variable-charge lines, are stored.
        /// </summary>
        public void WriteScenarios(IDbConnection connection, Meter meter)
        {
            var entityManager = new EntityManager(connection);

            // Each scenario writes its calculated bills first, then its normalized bills, then its
            // TMY bills, and each bill is inserted before its items.
            foreach (var scenario in meter.Scenarios.Values)
            {
                entityManager.Insert(scenario);

                foreach (var calculatedBill in scenario.CalculatedBills)
                {
                    entityManager.Insert(calculatedBill);
                    foreach (var calculatedBillItem in StoredItems(calculatedBill))
                    {
                        entityManager.Insert(calculatedBillItem);
                    }
                    // The item INSERT has no VariableCharge_Id column, so each line gets its charge after.
                    foreach (var item in calculatedBill.VariableChargeItems)
                        connection.Execute($"UPDATE {Naming.CalculatedBillItem} SET VariableCharge_Id = @VariableChargeId WHERE Id = @Id", new { VariableChargeId = item.VariableCharge.Id, item.Id });
                }

                foreach (var normalizedBill in scenario.NormalizedBills)
                {
                    entityManager.Insert(normalizedBill);
                    foreach (var normalizedBillItem in normalizedBill.NormalizedBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        entityManager.Insert(normalizedBillItem);
                    }
                }

                foreach (var tmyBill in scenario.TMYBills)
                {
                    entityManager.Insert(tmyBill);
                    foreach (var tmyBillItem in tmyBill.TMYBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        entityManager.Insert(tmyBillItem);
                    }
                }
            }
        }

        #region For NHibernate Stateless Session

        /// <summary>
        /// This follows the same insert order as the connection-based overload. It stores
        /// calculated items by the GetIsUsed filter and does not run the VariableCharge_Id update.
        /// </summary>
        public void WriteScenarios(IStatelessSession session, Meter meter)
        {
            foreach (var scenario in meter.Scenarios.Values)
            {
                session.Insert(scenario);

                foreach (var calculatedBill in scenario.CalculatedBills)
                {
                    session.Insert(calculatedBill);
                    foreach (var calculatedBillItem in calculatedBill.CalculatedBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        session.Insert(calculatedBillItem);
                    }
                }

                foreach (var normalizedBill in scenario.NormalizedBills)
                {
                    session.Insert(normalizedBill);
                    foreach (var normalizedBillItem in normalizedBill.NormalizedBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        session.Insert(normalizedBillItem);
                    }
                }

                foreach (var tmyBill in scenario.TMYBills)
                {
                    session.Insert(tmyBill);
                    foreach (var tmyBillItem in tmyBill.TMYBillItems.Values.Where(x => x.GetIsUsed()))
                    {
                        session.Insert(tmyBillItem);
                    }
                }
            }
        }

        #endregion
        #endregion
    }
}
