using System;
using RDT.DKIDeployFiles;

namespace TallaVia.Models
{
    /// <summary>
    /// A job that deploys one package snapshot to one target machine.
    /// </summary>
    public class DeployJob
    {
        public Guid DeployJobId { get; set; }
        public Guid SnapshotId { get; set; }
        public SoftwarePackageSnapshot Snapshot { get; set; }
        public string TargetMachine { get; set; }
        public JobState State { get; set; }
        /// <summary>Gets or sets the text the client agent reads to run the job.</summary>
        public string ConfigurationFile { get; set; }
        public DeployActions DeployActions { get; set; }
        /// <summary>Gets or sets the creation time (UTC).</summary>
        public DateTime Timestamp { get; set; }
    }
}
