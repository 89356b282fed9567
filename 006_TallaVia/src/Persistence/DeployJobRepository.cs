using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TallaVia.Context;
using TallaVia.Models;
using TallaVia.Repositories;
using Microsoft.EntityFrameworkCore;

namespace TallaVia.Persistence
{
  /// <summary>
  /// Repository for retrieving and storing DeployJob data.
  /// </summary>
  public class DeployJobRepository : Repository<DeployJob>, IDeployJobRepository
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DeployJobRepository"/> class.
    /// </summary>
    /// <param name="context">The datastore to read and store the repository entries from and to.</param>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "context is checked in base class")]
    public DeployJobRepository(SqlLiteContext context) : base(context)
    {
    }

    /// <summary>
    /// Retrieves pending jobs for a given machine.
    /// </summary>
    /// <param name="targetMachine">The machine id to get jobs for.</param>
    /// <returns>A list of jobs.</returns>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "targetMachine is allowed to be null for querying everyone's pending jobs")]
    public IEnumerable<DeployJob> GetPendingJobs(string targetMachine) => Context.DeployJobs
        .Include(j => j.Snapshot)
        .Where(j => j.State == JobState.Pending && j.TargetMachine == targetMachine)
        .ToList();

    /// <summary>
    /// Retrieves complete jobs for a given machine.
    /// </summary>
    /// <param name="targetMachine">The machine id to get jobs for.</param>
    /// <returns>A list of jobs.</returns>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "targetMachine is allowed to be null for querying everyone's completed jobs")]
    public IEnumerable<DeployJob> GetCompletedJobs(string targetMachine) => Context.DeployJobs
        .Include(j => j.Snapshot)
        .Where(j => j.State == JobState.Done && j.TargetMachine == targetMachine)
        .ToList();
  }
}
