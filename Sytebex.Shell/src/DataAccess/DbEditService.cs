/*
 * Exposes the shell's edit operations on project data and keeps the background job manager out of
 * the way while data requests run. Almost every edit method passes its arguments straight to
 * DatabaseServices. SaveEntity, DeleteEntity and DeleteEntities wrap entities in high-priority
 * jobs and return an error message instead of throwing. Two message handlers are registered in the
 * constructor and removed in Dispose. DataRequestTask counts data requests that are still open. It
 * sends Pause when the count leaves zero and Resume when it returns to zero.
 * AsyncJobManagerOperationTask turns those requests, and any other sender's, into calls on
 * AsynchronousJobManager.
 */
using System;
using System.Collections.Generic;
using Sytebex.Data.BO;
using Sytebex.Data.Database;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Shell.Utils;
using static Sytebex.Shell.Messages.Request;

namespace Sytebex.Shell.DataAccess
{
    public class DbEditService : IDisposable
    {
        /// <summary>
        /// Every operation in this class reaches the database or the job manager through this
        /// object.
        /// </summary>
        private readonly IDataServices _dataServices;
        /// <summary>
        /// Held for all of DataRequestTask, so the counter check, the counter change and the Pause
        /// or Resume send happen as one step.
        /// </summary>
        private readonly object _syncLock = new object();
        /// <summary>
        /// Set by the first Dispose call, so later calls return at once and do not unregister
        /// twice.
        /// </summary>
        private bool _isDisposed;
        /// <summary>
        /// Number of data requests started but not yet completed, used to pause the job manager
        /// only around the outermost request.
        /// </summary>
        private int _dataRequestCounter;

        public DbEditService(IDataServices dataServices)
        {
            _dataServices = dataServices;
            // These registrations stay active until Dispose removes them.
            Messages.Request.AsyncJobManagerOperation.Register(this, AsyncJobManagerOperationTask);
            Messages.Event.DataRequest.Register(this, DataRequestTask);
        }

        /// <summary>
        /// Handles DataRequest events by counting open requests and sending Pause or Resume only on
        /// the transitions into and out of zero.
        /// </summary>
        private void DataRequestTask(Messages.Event.DataRequest.DataRequestKind obj)
        {
            lock (_syncLock)
            {
                switch (obj)
                {
                    case Messages.Event.DataRequest.DataRequestKind.Started:
                        // Only the first of nested requests pauses. For example, two Started
                        // events send one Pause and leave the count at 2. The first Completed then
                        // leaves 1 with no message, and the second brings it to 0 and sends
                        // Resume.
                        if (_dataRequestCounter == 0)
                        {
                            Messages.Request.AsyncJobManagerOperation.Send(AsyncJobManagerOperation.AsyncJobManagerOperationKind.Pause);
                        }
                        _dataRequestCounter++;
                        break;
                    case Messages.Event.DataRequest.DataRequestKind.Completed:
                        _dataRequestCounter--;
                        if (_dataRequestCounter == 0)
                        {
                            Messages.Request.AsyncJobManagerOperation.Send(AsyncJobManagerOperation.AsyncJobManagerOperationKind.Resume);
                        }
                        break;
                    // Reset discards whatever count was open and always sends Resume, even if
                    // nothing was paused.
                    case Messages.Event.DataRequest.DataRequestKind.Reset:
                        _dataRequestCounter = 0;
                        Messages.Request.AsyncJobManagerOperation.Send(AsyncJobManagerOperation.AsyncJobManagerOperationKind.Resume);
                        break;
                }
            }
        }

        /// <summary>
        /// Maps each operation kind to the matching AsynchronousJobManager call. Kinds not listed
        /// fall through the switch and do nothing.
        /// </summary>
        private void AsyncJobManagerOperationTask(AsyncJobManagerOperation.AsyncJobManagerOperationKind obj)
        {
            switch (obj)
            {
                case AsyncJobManagerOperation.AsyncJobManagerOperationKind.Cancel:
                    _dataServices.AsynchronousJobManager.Cancel();
                    break;
                case AsyncJobManagerOperation.AsyncJobManagerOperationKind.Start:
                    _dataServices.AsynchronousJobManager.Start();
                    break;
                case AsyncJobManagerOperation.AsyncJobManagerOperationKind.Pause:
                    _dataServices.AsynchronousJobManager.Pause();
                    break;
                case AsyncJobManagerOperation.AsyncJobManagerOperationKind.Resume:
                    _dataServices.AsynchronousJobManager.Resume();
                    break;
            }
        }

        #region Edit operations

        public void SaveCurentProject()
        {
            // The project that is saved is whichever one DatabaseServices holds as current; no
            // project is passed in.
            _dataServices.DatabaseServices.SaveCurrentProject();
        }

        /// <summary>
        /// A null meter list and the skipCalculated flag are passed through unchanged, so
        /// DatabaseServices decides what they select.
        /// </summary>
        public void RecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false)
        {
            _dataServices.DatabaseServices.RecalculateMeters(meters, skipCalculated);
        }

        /// <summary>
        /// sourceRateGroups defaults to null and is forwarded as given, along with the path of the
        /// project to import from.
        /// </summary>
        public void ImportRateGroups(string sourceProjectPath, IList<RateGroup> sourceRateGroups = null)
        {
            _dataServices.DatabaseServices.ImportRateGroups(sourceProjectPath, sourceRateGroups);
        }

        /// <summary>
        /// reportIds is one string, forwarded without parsing or splitting here.
        /// </summary>
        public void DeleteGroupReports(string reportIds)
        {
            _dataServices.DatabaseServices.DeleteGroupReports(reportIds);
        }

        /// <summary>
        /// Same arguments as RecalculateMeters, but it calls the asynchronous variant on
        /// DatabaseServices.
        /// </summary>
        public void AsyncRecalculateMeters(IList<Meter> meters = null, bool skipCalculated = false)
        {
            _dataServices.DatabaseServices.AsyncRecalculateMeters(meters, skipCalculated);
        }

        /// <summary>
        /// Queues a single high-priority SaveUpdateJob. It returns null on success, or the
        /// exception message if building or processing the job throws, so callers test for null
        /// rather than catching.
        /// </summary>
        public string SaveEntity(object entity)
        {
            try
            {
                var job = new SaveUpdateJob(entity, PriorityType.High);
                var jobs = new List<IJob>();
                jobs.Add(job);
                _dataServices.DatabaseServices.ProcessJobs(jobs);
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public string DeleteEntity(object entity)
        {
            try
            {
                // Variables and variable definitions are removed through the reference-aware
                // deletes instead of a plain DeleteJob. Every other entity gets one high-priority
                // DeleteJob.
                if (entity is Variable)
                    DeleteVariableWithReferences(entity as Variable);
                else if (entity is VariableDefinition)
                    DeleteVariableDefinitionWithReferences(entity as VariableDefinition);
                else
                {
                    var job = new DeleteJob(entity, PriorityType.High);
                    var jobs = new List<IJob>();
                    jobs.Add(job);
                    _dataServices.DatabaseServices.ProcessJobs(jobs);
                }
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// Variables and variable definitions are deleted immediately, one at a time, inside the
        /// loop. All other entities are collected and sent in one ProcessJobs call after the loop.
        /// If an exception occurs partway, earlier variable deletions have already happened but
        /// none of the collected jobs has been processed. A list holding only variables still calls
        /// ProcessJobs, with an empty list.
        /// </summary>
        public string DeleteEntities(IList<object> entities)
        {
            try
            {
                var jobs = new List<IJob>();
                foreach (var entity in entities)
                {
                    if (entity is Variable)
                        DeleteVariableWithReferences(entity as Variable);
                    else if (entity is VariableDefinition)
                        DeleteVariableDefinitionWithReferences(entity as VariableDefinition);
                    else
                    {
                        var job = new DeleteJob(entity, PriorityType.High);
                        jobs.Add(job);
                    }
                }
                _dataServices.DatabaseServices.ProcessJobs(jobs);
                return null;
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public ProjectTreeItem CreateAndSaveMeter(long areaId)
        {
            // Only the Id is set on this Area. It serves as a key for CreateMeter, which returns
            // the new meter as a tree item.
            var area = new Area {Id = areaId};
            return _dataServices.DatabaseServices.CreateMeter(area);
        }

        public void SendJobsToServer(IList<IJob> jobs)
        {
            // Unlike SaveEntity, this has no try/catch, so exceptions from ProcessJobs reach the
            // caller.
            _dataServices.DatabaseServices.ProcessJobs(jobs);
        }

        // Copy entity
        public Site CopySite(long siteId, long projectId)
        {
            // Each Copy method passes the source id and the id of the new parent, and returns
            // whatever copy DatabaseServices creates.
            return _dataServices.DatabaseServices.CreateSiteCopy(siteId, projectId);
        }

        public Area CopyArea(long areaId, long siteId)
        {
            return _dataServices.DatabaseServices.CreateAreaCopy(areaId, siteId);
        }

        public Meter CopyMeter(long meterId, long areaId)
        {
            return _dataServices.DatabaseServices.CreateMeterCopy(meterId, areaId);
        }

        public Modification CopyModification(long modificationId, long meterId)
        {
            return _dataServices.DatabaseServices.CreateModificationCopy(modificationId, meterId);
        }

        public Measure CopyMeasure(long measureId, long meterId)
        {
            return _dataServices.DatabaseServices.CreateMeasureCopy(measureId, meterId);
        }

        public Variable CopyVariable(long variableId, long areaId)
        {
            return _dataServices.DatabaseServices.CreateVariableCopy(variableId, areaId);
        }

        public Weather CopyWeather(long weatherId, long projectId)
        {
            return _dataServices.DatabaseServices.CreateWeatherCopy(weatherId, projectId);
        }
        // Move entity
        public void MoveArea(long areaId, long siteId)
        {
            // The Move methods return nothing, so a caller that needs the updated entity must
            // reload it.
            _dataServices.DatabaseServices.MoveArea(areaId, siteId);
        }

        public void MoveMeter(long meterId, long areaId)
        {
            _dataServices.DatabaseServices.MoveMeter(meterId, areaId);
        }

        public void MoveModification(long modificationId, long meterId)
        {
            _dataServices.DatabaseServices.MoveModification(modificationId, meterId);
        }

        public void MoveMeasure(long measureId, long meterId)
        {
            _dataServices.DatabaseServices.MoveMeasure(measureId, meterId);
        }

        public ProjectTreeItem CopyVariableDefinition(long variableDefinitionId, long parentId, bool parentIsProject)
        {
            var variableDefinition = new VariableDefinition {Id = variableDefinitionId};
            if (!parentIsProject)
            {
                var area = new Area {Id = parentId};
            }
            else
            {
                var project = new Project {Id = parentId};
            }

            throw new DevelopmentException("Not implemented");
        }

        public ProjectTreeItem MoveVariable(long variableId, long parentId, bool parentIsProject)
        {
            var variable = new Variable {Id = variableId};
            if (!parentIsProject)
            {
                var area = new Area {Id = parentId};
            }
            else
            {
                var project = new Project {Id = parentId};
            }

            throw new DevelopmentException("Not implemented");
        }

        public Modification CreateAndSaveModificationEntity(long meterId, string modificationName,
            string description, ModificationKind modificationKind, TuningType tuningType,
            bool applyToConsumption, bool applyToDemand,
            int consumptionPeriodCode, int demandPeriodCode)
        {
            // The meter is passed by id here, whereas CreateAndSaveMeasureEntity builds a Meter
            // with only its Id set.
            return _dataServices.DatabaseServices.CreateModificationEntity(meterId, modificationName, description,
                modificationKind, tuningType, applyToConsumption, applyToDemand,
                consumptionPeriodCode, demandPeriodCode);
        }

        public Measure CreateAndSaveMeasureEntity(long meterId, string measureName, MeasureKind measureKind)
        {
            // Only the Id is set on this Meter.
            var meter = new Meter { Id = meterId };
            return _dataServices.DatabaseServices.CreateMeasureEntity(meter, measureName, measureKind);
        }

        public RateGroup CreateAndSaveRateGroupEntity(long projectId, string rateGroupName)
        {
            // Only the Id is set on this Project; the rate group name is passed as given.
            var project = new Project { Id = projectId };
            return _dataServices.DatabaseServices.CreateRateGroupEntity(project, rateGroupName);
        }

        public void DeleteVariableWithReferences(Variable variable)
        {
            // Also called by DeleteEntity and DeleteEntities for any Variable, so changes here
            // affect those paths too.
            _dataServices.DatabaseServices.DeleteVariableWithReferences(variable);
        }

        public void DeleteVariableDefinitionWithReferences(VariableDefinition variableDefinition)
        {
            // Also called by DeleteEntity and DeleteEntities for any VariableDefinition.
            _dataServices.DatabaseServices.DeleteVariableDefinitionWithReferences(variableDefinition);
        }

        public void CloneProjectEventToChildren(ProjectEventItem parentEventItem, string cloneMode)
        {
            // cloneMode is an unparsed string handed to DatabaseServices, and the same holds for
            // the site and area versions below.
            _dataServices.DatabaseServices.CloneProjectEventToChildren(parentEventItem, cloneMode);
        }

        public void CloneSiteEventToChildren(SiteEventItem parentEventItem, string cloneMode)
        {
            _dataServices.DatabaseServices.CloneSiteEventToChildren(parentEventItem, cloneMode);
        }

        public void CloneAreaEventToChildren(AreaEventItem parentEventItem, string cloneMode)
        {
            _dataServices.DatabaseServices.CloneAreaEventToChildren(parentEventItem, cloneMode);
        }

        public Rate CloneRateById(long rateId)
        {
            // Returns the Rate that DatabaseServices creates from the rate with this id.
            return _dataServices.DatabaseServices.CloneRateById(rateId);
        }

        public void AddSecurityAudit(string action, string details = null)
        {
            // details is optional and forwarded as null when omitted.
            _dataServices.DatabaseServices.AddSecurityAudit(action, details);
        }

        public void SaveSecuritySettings(byte[] securityEnvelope)
        {
            // The envelope bytes are forwarded as they are, without inspection here.
            _dataServices.DatabaseServices.SaveSecuritySettings(securityEnvelope);
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            // Dispose does not take _syncLock.
            if (_isDisposed)
            {
                return;
            }
            _isDisposed = true;
            // Removes the two handlers registered in the constructor, so this instance stops
            // reacting to job manager requests and data request events.
            Messages.Request.AsyncJobManagerOperation.Unregister(this, AsyncJobManagerOperationTask);
            Messages.Event.DataRequest.Unregister(this, DataRequestTask);
        }

        #endregion
    }
}
