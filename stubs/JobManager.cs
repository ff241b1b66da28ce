// Stand-in for the job manager (ZenbeFen.JobManager), which can't be had here: jobs queued from
// any thread run one at a time, in order, on the thread that created the manager.
using System;
using System.Collections.Generic;
using System.Threading;

namespace ZenbeFen.JobManager
{
    public delegate bool delAsyncJobExecute(clsAsyncJob Job, bool bSynchronous);

    public class clsAsyncJob
    {
        internal readonly delAsyncJobExecute Executor;

        public clsAsyncJob(int iJobTypeID, string strJobTypeDescription, delAsyncJobExecute Executor)
        {
            this.Executor = Executor;
        }
    }

    public class clsJobManager
    {
        private readonly SynchronizationContext _context = SynchronizationContext.Current;
        private readonly Queue<clsAsyncJob> _jobs = new Queue<clsAsyncJob>();
        private bool _bRunning;

        public clsJobManager(bool bFlag, int iID, Type ownerType, string strOwnerName)
        {
        }

        /// <summary>Queues the job and returns; it runs later on the manager's thread.</summary>
        public void QueueJob(clsAsyncJob job)
        {
            lock (_jobs)
            {
                _jobs.Enqueue(job);
            }
            _context.Post(RunQueued, null);
        }

        private void RunQueued(object state)
        {
            // A job that pumps messages must not start the next one inside it.
            if (_bRunning)
            {
                return;
            }
            _bRunning = true;
            clsAsyncJob job;
            while ((job = Dequeue()) != null)
            {
                try
                {
                    job.Executor(job, false);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("Job failed: {0}", e);
                }
            }
            _bRunning = false;
        }

        private clsAsyncJob Dequeue()
        {
            lock (_jobs)
            {
                return _jobs.Count > 0 ? _jobs.Dequeue() : null;
            }
        }
    }
}
