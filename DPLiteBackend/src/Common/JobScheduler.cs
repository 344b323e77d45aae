using System.Collections.Concurrent;
using System.Threading;

namespace DPLiteBackend.Common
{
    /// <summary>
    /// The recurring jobs running in this process
    /// </summary>
    public static class JobScheduler
    {
        /// <summary>
        /// Recurring jobs by job ID
        /// </summary>
        public static readonly ConcurrentDictionary<int, RecurringJob> RecurringJobs = new ConcurrentDictionary<int, RecurringJob>();
    }

    /// <summary>
    /// A recurring job running in this process
    /// </summary>
    public class RecurringJob
    {
        public RecurringJob(int jobId)
        {
            JobId = jobId;
        }

        public int JobId { get; }

        /// <summary>
        /// True while a run of the job is in progress
        /// </summary>
        public bool IsProcessing { get; set; }

        /// <summary>
        /// Cancelled when the job is asked to stop
        /// </summary>
        public CancellationTokenSource Abort { get; } = new CancellationTokenSource();

        /// <summary>
        /// Asks the current run to stop; the final command also takes the job out of RecurringJobs
        /// </summary>
        public void ProcessAbortCommand(bool final)
        {
            Abort.Cancel();
            if (final)
                JobScheduler.RecurringJobs.TryRemove(JobId, out _);
        }
    }
}
