/*
 * Recomputes one variable's normalized register items, following the same sequence as meters.
 * Calculate loads the variable, clears its normalized list and runs each enabled variable
 * processor, all of which append to that list. AssignIds then runs on a stateless session. Delete
 * and Write run together in one transaction. No stored rows change until processing has finished.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Helpers;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.SQLMapping;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Engine;

namespace Sytebex.Data.Processor
{
    public partial class VariableProcessor
    {
        /// <summary>
        /// Same pattern as meters: compute in memory, assign ids, then clear stored rows and write
        /// in one transaction.
        /// </summary>
        public void Calculate(ExecutionContext context, long variableId)
        {
            Variable variable = null;

            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            {
                session.FlushMode = FlushMode.Manual;
                variable = session.Get<Variable>(variableId);
                // Starting from an empty list means the result holds only what this run's
                // processors add. Cut-off and prorated items share this one list.
                variable.NormalizedVariableRegisterItems = new List<NormalizedVariableRegister>();
                Process(variable);
                session.Clear();
            }

            using (var session = ((INHibernate)context.Database).SessionFactory.OpenStatelessSession(context.Connection))
            {
                AssignIds((ISessionImplementor)session, variable);
            }

            using (var transaction = context.Connection.BeginTransaction())
            {
                // Delete also removes the variable's TuningEquationMember rows, and Write does not
                // insert any back.
                Delete(context.Connection, variableId);
                Write(context.Connection, variable);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Cut-off runs before prorated. Only processors whose method is in NormalizationMethods
        /// run, and by default both are enabled.
        /// </summary>
        readonly IList<IVariableProcessor> _processors = new List<IVariableProcessor>() { new VariableCutOffProcessor(), new VariableProratedProcessor() };
        public IList<NormalizationMethod> NormalizationMethods { get; set; } = new List<NormalizationMethod>() { NormalizationMethod.CutOff, NormalizationMethod.Proration };

        public void Process(Variable variable)
        {
            foreach (var processor in _processors.Where(x => NormalizationMethods.Contains(x.NormalizationMethod)))
            {
                processor.Process(variable);
            }
        }

        #region Delete, Get, Write, Counts

        public void Delete(IDbConnection connection, long variableId)
        {
            new SqlBuilder()
                                .AddLine($"DELETE FROM {Naming.NormalizedVariableRegister} WHERE {Naming.Variable}_Id = {variableId};")
                                .AddLine($"DELETE FROM {Naming.TuningEquationMember} WHERE {Naming.Variable}_Id = {variableId};")
                                .ExecuteNonQuery(connection);
        }

        public void Write(IDbConnection connection, Variable variable)
        {
            var entityManager = new EntityManager(connection);

            // Every item in the list is inserted, with no GetIsUsed filter like the meter writer
            // uses.
            foreach (var item in variable.NormalizedVariableRegisterItems)
            {
                entityManager.Insert(item);
            }
        }

        #endregion
    }
}
