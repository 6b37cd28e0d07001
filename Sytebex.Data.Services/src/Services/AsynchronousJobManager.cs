/*
 * Runs queued jobs on one dedicated STA worker thread, while callers on other threads control it
 * through Start, Stop, Pause, Resume, Cancel and Dispose. The job list and the stop, pause and
 * terminate flags are read and written under _lock. _runHandle wakes the worker, and callers that
 * must wait until the worker is idle block on _stopHandle. Enqueue merges new jobs into the list
 * grouped High, then Normal, then Low. The worker takes jobs from the front in batches of up to
 * PoolSize, each batch inside one connection scope of the transactional worker, and removes each
 * finished job through Dequeue, which sends queue progress messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Sytebex.Data.Jobs;
using Sytebex.Data.Model;
using Sytebex.Data.Message;
using static Sytebex.Data.Messages.Event;

namespace Sytebex.Data.Services
{
    /// <summary>
    /// Provides a mechanism for processing jobs asynchronously.
    /// </summary>
    public class AsynchronousJobManager : IDisposable, IAsynchronousJobManager
    {
        private readonly List<IJob> _jobs = new List<IJob>();
        /// <summary>
        /// Auto-reset event, so each Set wakes the worker once. Every control call and Enqueue sets
        /// it so the worker re-checks the flags and the queue.
        /// </summary>
        private readonly AutoResetEvent _runHandle;
        /// <summary>
        /// Manual-reset event that the worker sets when it goes idle or exits. Pause and Stop reset
        /// it and then wait on it, so they return only after the worker has left its processing
        /// loop. It starts signaled.
        /// </summary>
        private readonly EventWaitHandle _stopHandle;
        private readonly DatabaseTransactionalWorker _transactionalWorker;
        private readonly Thread _workerThread;
        private readonly object _lock = new object();

        /// <summary>
        /// Pause nesting counter: each Pause adds one and each Resume subtracts one, and processing
        /// is held while it is above zero. For example, after two Pause calls the worker runs again
        /// only after the second Resume.
        /// </summary>
        private int _isPauseRequested;
        /// <summary>
        /// True at construction, so jobs enqueued before Start wait in the queue.
        /// </summary>
        private bool _isStopRequested = true;
        private bool _isTerminateRequested;
        private Stopwatch _stopwatch;

        /// <summary>
        /// Maximum number of jobs Process runs under one connection scope before the worker loop
        /// re-checks the flags and opens a new scope.
        /// </summary>
        public int PoolSize { get; set; } = 20;

        public AsynchronousJobManager(DatabaseTransactionalWorker transactionalWorker)
        {
            _transactionalWorker = transactionalWorker;
            _runHandle = new AutoResetEvent(false);
            _stopHandle = new ManualResetEvent(true);

            // The thread starts right away but sleeps on _runHandle, because _isStopRequested is
            // initially true.
            _workerThread = new Thread(DoWork);
            _workerThread.SetApartmentState(ApartmentState.STA);
            _workerThread.Start();
        }

        public bool IsDisposed { get; private set; }

        public void Pause()
        {
            lock (_lock)
            {
                if (_isPauseRequested < 0) _isPauseRequested = 0;
                _isPauseRequested++;
                // Only the first of nested Pause calls signals the worker and waits for it. Later
                // calls return at once.
                if (_isPauseRequested > 1)
                    return;

                // The reset must come before the wake-up, so that the worker's next idle Set is
                // what releases the WaitOne below. The job already running finishes first, because
                // Process checks the pause count only between jobs.
                _stopHandle.Reset();
                _runHandle.Set();
            }

            // The wait happens outside the lock so the worker can take _lock and see the pause
            // request.
            _stopHandle.WaitOne();
        }

        public void Resume()
        {
            lock (_lock)
            {
                _isPauseRequested--;
                if (_isPauseRequested < 0) _isPauseRequested = 0;
                // Only the Resume that brings the count back to zero wakes the worker.
                if (_isPauseRequested > 0)
                    return;

                _runHandle.Set();
            }
            _stopwatch = Stopwatch.StartNew();
        }

        public void Start()
        {
            lock (_lock)
            {
                // Start discards any outstanding pause count, so it overrides earlier Pause calls.
                _isPauseRequested = 0;
                _isStopRequested = false;
                _runHandle.Set();
            }

            _stopwatch = Stopwatch.StartNew();
        }

        public void Stop()
        {
            lock (_lock)
            {
                // The flag stays set until the next Start, and queued jobs stay in the list.
                _isStopRequested = true;
                _stopHandle.Reset();
                _runHandle.Set();
            }

            _stopHandle.WaitOne();
        }
        /// <summary>
        /// Waits like Stop, then always reports Finished with zero jobs in the queue, though the
        /// job list itself is left as it is.
        /// </summary>
        public void Cancel()
        {
            lock (_lock)
            {
                _isStopRequested = true;
                _stopHandle.Reset();
                _runHandle.Set();
            }

            _stopHandle.WaitOne();
            // Ensure the UI gets a clear state indication even if the running job did not raise a final info message
            AssyncProcessingInfo.Send(new AssyncProcessingInfoMessage
            {
                ProcessingStatus = ProcessingState.Finished,
                JobsInQueue = 0
            });
        }

        public void Dispose()
        {
            // A second call returns at once.
            if (IsDisposed) return;
            IsDisposed = true;

            lock (_lock)
            {
                // The worker's inner loops stop on the stop flag after the running job, and the
                // outer loop then breaks on the terminate flag, so Join returns once that job has
                // completed.
                _isTerminateRequested = true;
                _isStopRequested = true;
                _runHandle.Set();
            }

            _workerThread.Join();
        }
        
        public void Clear()
        {
            lock (_lock)
            {
                // Sends no progress message and does not wake the worker.
                _jobs.Clear();
            }
        }

        public void Dequeue(IEnumerable<IJob> jobs)
        {
            lock (_lock)
            {
                // Matching uses JobEqualityComparer, so the queue's own instances are removed. A
                // null argument is treated as an empty list.
                var jobsToDequeue = _jobs.Intersect(jobs ?? new List<IJob>(), JobEqualityComparer.Default).ToList();

                foreach (var job in jobsToDequeue) 
                    _jobs.Remove(job);

                // A progress message is sent on every call, even when nothing matched.
                if (_jobs.Count == 0)
                {
                    AssyncProcessingInfo.Send(new AssyncProcessingInfoMessage
                    {
                        ProcessingStatus = ProcessingState.Finished,
                        JobsInQueue = 0
                    });
                }
                else
                {
                    AssyncProcessingInfo.Send(new AssyncProcessingInfoMessage
                    {
                        ProcessingStatus = ProcessingState.UpdateInfo,
                        JobsInQueue = _jobs.Count
                    });
                }
            }
        }

        /// <summary>
        /// Queues an asynchronous job for processing. Jobs that are queued after another job remain in the same order
        /// as their priority, respective to the same queue order as they were queued.
        ///
        /// Also, jobs are deduplicated
        /// </summary>
        public void Enqueue(IEnumerable<IJob> jobs)
        {
            lock (_lock)
            {
                // The Started message is sent only when the queue goes from empty to non-empty, and
                // counts the incoming jobs before duplicates are removed.
                if (_jobs.Count == 0 && jobs.Count() > 0)
                {
                    AssyncProcessingInfo.Send(new AssyncProcessingInfoMessage
                    {
                        ProcessingStatus = ProcessingState.Started,
                        JobsInQueue = jobs.Count()
                    });
                }

                // Except drops incoming jobs that equal queued ones, and also repeats within the
                // incoming list, since it yields distinct items.
                var newJobs = jobs?.Except(_jobs, JobEqualityComparer.Default).ToList();
                if (newJobs == null) newJobs = new List<IJob>();
                var newJobsToQueue = newJobs;
                // The list is rebuilt per priority, with existing jobs first and new jobs after
                // them. For example, a queue [N1, L1] plus new jobs [H1, N2] becomes [H1, N1, N2,
                // L1].
                var newJobsHighPriority = _jobs.Where(x => x.Priority == PriorityType.High).ToList();
                newJobsHighPriority.AddRange(newJobsToQueue.Where(n => n.Priority == PriorityType.High));
                var newJobsNormalPriority = _jobs.Where(x => x.Priority == PriorityType.Normal).ToList();
                newJobsNormalPriority.AddRange(newJobsToQueue.Where(n => n.Priority == PriorityType.Normal));
                var newJobsLowPriority = _jobs.Where(x => x.Priority == PriorityType.Low).ToList();
                newJobsLowPriority.AddRange(newJobsToQueue.Where(n => n.Priority == PriorityType.Low));
                _jobs.Clear();
                _jobs.AddRange(newJobsHighPriority);
                _jobs.AddRange(newJobsNormalPriority);
                _jobs.AddRange(newJobsLowPriority);
                // Wakes the worker. If it is stopped or paused, it re-checks the flags and sleeps
                // again.
                _runHandle.Set();
            }
        }

        public IList<IJob> GetJobs()
        {
            lock (_lock)
            {
                // Returns a copy, so callers can iterate without holding the lock. The copy
                // includes the job that is currently running.
                return new List<IJob>(_jobs);
            }
        }

        /// <summary>
        /// Worker thread.
        /// </summary>
        private void DoWork()
        {
            while (true)
            {
                bool process;
                lock (_lock)
                {
                    if (_isTerminateRequested) break;
                    // The decision is taken under the lock, but the jobs run outside it so that
                    // callers can enqueue, pause or stop meanwhile.
                    process = !_isStopRequested && _isPauseRequested <= 0 && _jobs.Any();
                }

                if (process)
                {
                    while (true)
                    {
                        lock (_lock)
                        {
                            // Re-checked between batches, because each Process call runs up to
                            // PoolSize jobs.
                            if (_isStopRequested || _isPauseRequested > 0 || !_jobs.Any()) break;
                        }

                        Process();
                    }
                    // Loops back so the terminate flag is checked before the worker sleeps.
                    continue;
                }

                // Signals idle to any Pause or Stop waiter, then sleeps. A Set made while the
                // worker was busy is remembered by the auto-reset event, so the wait returns at
                // once and the flags are re-checked.
                _stopHandle.Set();
                _runHandle.WaitOne();
            }
            // Releases any waiter after termination, as the idle branch is skipped on break.
            _stopHandle.Set();
        }

        /// <summary>
        /// Process queued jobs.
        /// </summary>
        private void Process()
        {
            // One scope spans the whole batch, so each job's DoWork opens a nested scope that
            // reuses the same open connection.
            using (_transactionalWorker.NewConnectionScope())
            {
                for (var i = 0; i < PoolSize; i++)
                {
                    IJob job;
                    lock (_lock)
                    {
                        if (_isStopRequested || _isPauseRequested > 0) break;

                        // The job is taken from the front but stays in the list while it runs. It
                        // is removed only by the Dequeue in the finally block.
                        job = _jobs.FirstOrDefault();
                        if (job == null) break;
                    }

                    // For recalculate jobs, the calculation is saved afterwards and a state change
                    // is broadcast.
                    var recalcJob = job as IRecalculateJob;
                    Model.Calculation calculation = null;
                    try
                    {
                        // Failures are caught here so that one failing job does not end the batch.
                        // For jobs that are not recalculate jobs, the exception is dropped.
                        _transactionalWorker.DoWork(job.Execute);
                        if (recalcJob != null)
                            calculation = recalcJob.Calculation;
                    }
                    catch (Exception ex)
                    {
                        if (recalcJob != null)
                        {
                            calculation = recalcJob.Calculation;
                            // The failed calculation is marked completed and carries the full
                            // exception text in Info.
                            calculation.State = CalculationState.Failed;
                            calculation.Info = ex.ToString();
                            calculation.IsCompleted = true;
                        }
                    }
                    finally
                    {
                        if (calculation != null)
                        {
                            // Try to update calculation and notify only if something got calculated
                            var updateCalculationJob = new UpdateCalcultionJob(calculation, PriorityType.Normal);
                            // Errors while saving or notifying are swallowed, so the job is still
                            // dequeued.
                            try
                            {
                                _transactionalWorker.DoWork(updateCalculationJob.Execute);
                                CalculationStateChanged.Send(new Sytebex.Data.Message.CalculationStateChangedMessage
                                {
                                    DataObjectType = calculation.DataObjectType,
                                    EntityId = Model.ModelExtensions.GetCalculatableObjectId(calculation),
                                    State = calculation.State
                                });
                            }
                            catch (Exception)
                            {
                                // Ignore
                            }
                        }
                        // Runs in finally, so the job leaves the queue whether it succeeded or
                        // failed, and a progress message follows each job.
                        Dequeue(new List<IJob> { job });
                    }
                }
            }
        }
    }
}
