/*
 * Job repository that adds per-machine queries for pending and completed jobs.
 */
using System.Collections.Generic;
using TallaVia.Models;

namespace TallaVia.Repositories
{
    public interface IDeployJobRepository : IRepository<DeployJob>
    {
        IEnumerable<DeployJob> GetPendingJobs(string targetMachine);
        IEnumerable<DeployJob> GetCompletedJobs(string targetMachine);
    }
}
