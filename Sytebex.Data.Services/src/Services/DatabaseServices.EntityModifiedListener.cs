using System;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using NHibernate;

namespace Sytebex.Data.Services
{
    /// <summary>
    /// The services of the database provider.
    /// </summary>
    public partial class DatabaseServices : IDatabaseServices, IDisposable
    {
        #region IEntityModifiedListener

        /// <summary>
        /// Each modification builds a fresh EntityTuningModifier over Database, so no tuning state
        /// carries over between calls.
        /// </summary>
        public void OnModified(object sender, Entity entity)
        {
            // Handle TuningBands for Tunings
            new EntityTuningModifier(Database).OnModified(sender, entity);
        }

        #endregion
    }
}
