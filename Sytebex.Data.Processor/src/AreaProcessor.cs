using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NHibernate;
using NHibernate.Engine;
using ExecutionContext = Sytebex.Data.Jobs.ExecutionContext; 
using Sytebex.Data.Model;
using Sytebex.Data.Database;
using Sytebex.Data.Helpers;
using Sytebex.Data.Extensions;
using Sytebex.BusinessLogic.Extensions;

namespace Sytebex.Data.Processor
{
    public partial class AreaProcessor
    {
        private readonly IList<IAreaProcessor> _processors = new List<IAreaProcessor>()
        {
            new AreaCutOffProcessor(),
            new AreaProratedProcessor()
        };

        /// <summary>
        /// Normalization methods to process. The default value is { CutOff, Proration }
        /// </summary>
        public IList<NormalizationMethod> NormalizationMethods { get; set; } = new List<NormalizationMethod>()
        {
            NormalizationMethod.CutOff,
            NormalizationMethod.Proration
        };

        /// <summary>
        /// Rebuilds all normalized area history for one area: load and normalize in memory, assign
        /// ids, then delete old rows and insert inside one transaction.
        /// </summary>
        public void Calculate(ExecutionContext context, long areaId)
        {
            Area area = null;
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            {
                // Flushing is disabled so the in-memory normalized items are never written through
                // this session; they are inserted later by Write.
                session.FlushMode = FlushMode.Never;
                area = session.Get<Area>(areaId);
                area.NormalizedAreaHistoryItems = new List<NormalizedAreaHistoryItem>();
                
                this.Process(area);
                
                // Detaches the loaded entities before the session closes; the area object is still
                // used afterwards.
                session.Clear();
            }
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenStatelessSession(context.Connection))
            {
                // Ids are assigned through a stateless session because Write inserts rows directly
                // rather than through NHibernate.
                AssignIds((ISessionImplementor)session, area);
            }
            using (var transaction = context.Connection.BeginTransaction())
            {
                // Runs before the insert, inside the write transaction, so old normalized rows for
                // this area are replaced, not duplicated, and a failing insert keeps them.
                Delete(context.Connection, areaId);
                this.Write(context.Connection, area);
                transaction.Commit();
            }
        }

        public void Process(Area area)
        {
            // Only processors whose method appears in NormalizationMethods run, in the order of
            // the processor list, not of NormalizationMethods.
            var list = _processors.Where(x => this.NormalizationMethods.Contains(x.NormalizationMethod));
            foreach (var processor in list)
            {
                processor.Process(area);
            }
        }

        public void Delete(IDbConnection connection, long areaId)
        {
            new SqlBuilder()
                .AddLine(String.Format("DELETE FROM {0} WHERE {1}_Id = {2};", "NormalizedAreaHistoryItem", "Area", areaId), areaId)
                .ExecuteNonQuery(connection);

        }

        public void Write(IDbConnection connection, Area area)
        {
            var manager = new Sytebex.Data.SQLMapping.EntityManager(connection);

            foreach (var item in area.NormalizedAreaHistoryItems)
            {
                manager.Insert(item);
            }
        }

    }
}
