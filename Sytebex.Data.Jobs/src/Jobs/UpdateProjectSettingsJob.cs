/*
 * Saves edited project settings after comparing them with the stored copy, so a changed unit
 * system goes through UpdateUnitSystem before the update; everything shares one session and
 * transaction.
 */
using Sytebex.Data.Database;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;

namespace Sytebex.Data.Jobs
{
    public class UpdateProjectSettingsJob : IEntityJob
    {
        private readonly ProjectSettings _projectSettings;
        public PriorityType Priority { get; set; }

        public UpdateProjectSettingsJob(ProjectSettings projectSettings, PriorityType priority = PriorityType.Normal)
        {
            _projectSettings = projectSettings;
            Priority = priority;
        }

        public void Execute(ExecutionContext context)
        {
            using (var session = ((INHibernate)context.Database).SessionFactory.OpenSession(context.Connection))
            using (var transaction = session.BeginTransaction())
            {
                // The stored copy is loaded, unproxied and evicted so Update can attach
                // _projectSettings, sharing its id, without a clash.
                var original = session.Get<ProjectSettings>(_projectSettings.Id);
                session.Unproxy(original);
                session.Evict(original);

                // UpdateUnitSystem runs only when the unit system differs from the stored one.
                if (_projectSettings.UnitSystem != original.UnitSystem)
                    _projectSettings.UpdateUnitSystem(_projectSettings.UnitSystem, session);

                session.Update(_projectSettings);
                transaction.Commit();
            }
        }

        public object Entity => _projectSettings;
        public JobType JobType => JobType.Update;
    }
}
