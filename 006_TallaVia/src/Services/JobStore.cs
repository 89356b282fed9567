using System;
using System.Collections.Generic;
using System.Text;
using RDT.DKIDeployFiles;
using TallaVia.Exceptions;
using TallaVia.Models;
using TallaVia.Persistence;

namespace TallaVia.Services
{
  /// <summary>
  /// Creates, lists and finishes deploy jobs.
  /// </summary>
  public class JobStore
  {
    private readonly IUnitOfWork _unitOfWork;
    private readonly PackageStore _packageStore;

    public JobStore(IUnitOfWork unitOfWork, PackageStore packageStore)
    {
      // Null dependencies fail here, at construction, instead of at first use.
      _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
      _packageStore = packageStore ?? throw new ArgumentNullException(nameof(packageStore));
    }

    public DeployJob GetJob(Guid jobId) => _unitOfWork.DeployJobs.Get(jobId);

    /// <summary>
    /// Creates a pending job for the latest stored version of a package.
    /// </summary>
    /// <returns>The job id.</returns>
    public Guid CreateJob(Guid packageId, string targetMachine, DeployActions deployActions, DeployOptions deployOptions, Dictionary<string, string> additionalOptions)
    {
      // An empty version string means nothing is stored for the package, and no job is made.
      var version = _packageStore.GetLatestVersion(packageId);
      if (version.Length == 0)
      {
        throw new JobException($"No package with id {packageId} is stored.");
      }
      // The job refers to the snapshot of that version, not to the package itself.
      var snapshot = _unitOfWork.Snapshots.Get(_packageStore.GetSnapshotId(packageId, version));

      // Each call makes a new id, so the same request sent twice gives two pending jobs. The
      // timestamp is UTC.
      var job = new DeployJob
      {
        DeployJobId = Guid.NewGuid(),
        SnapshotId = snapshot.SnapshotId,
        TargetMachine = targetMachine,
        State = JobState.Pending,
        DeployActions = deployActions,
        Timestamp = DateTime.UtcNow
      };

      // The configuration file tells the client agent what to fetch and what to do with it.
      var config = new StringBuilder()
        .AppendLine("[Job]")
        .AppendLine("JobId=" + job.DeployJobId)
        .AppendLine("PackageId=" + packageId)
        .AppendLine("SoftwareName=" + snapshot.SoftwareName)
        .AppendLine("SoftwareVersion=" + snapshot.SoftwareVersion)
        .AppendLine("InternalVersion=" + snapshot.InternalVersion)
        .AppendLine("Filename=" + snapshot.Filename)
        .AppendLine("DeployActions=" + deployActions)
        .AppendLine("DeployOptions=" + deployOptions)
        .AppendLine("[AdditionalOptions]");
      // Each additional option becomes one "key=value" line under [AdditionalOptions], written as
      // given. A null dictionary leaves the section empty.
      foreach (var option in additionalOptions ?? new Dictionary<string, string>())
      {
        config.AppendLine(option.Key + "=" + option.Value);
      }
      job.ConfigurationFile = config.ToString();

      // The returned id is the one written into the configuration file as JobId.
      _unitOfWork.DeployJobs.Add(job);
      return job.DeployJobId;
    }

    public IEnumerable<DeployJob> ListPendingJobs(string targetMachine) => _unitOfWork.DeployJobs.GetPendingJobs(targetMachine);

    public IEnumerable<DeployJob> ListCompletedJobs(string targetMachine) => _unitOfWork.DeployJobs.GetCompletedJobs(targetMachine);

    public void DeleteJob(Guid jobId) => _unitOfWork.DeployJobs.Remove(GetJob(jobId));

    public void MarkJobAsDone(Guid jobId)
    {
      var job = GetJob(jobId);
      // Only the state changes; the configuration file stays as it was created.
      job.State = JobState.Done;
      _unitOfWork.DeployJobs.Update(job);
    }
  }
}
