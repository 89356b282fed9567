using System;

namespace TallaVia.Models
{
    /// <summary>
    /// One event of a job on a target machine. The event text may hold localization keys in braces.
    /// </summary>
    public class HistoryEntry
    {
        public Guid HistoryEntryId { get; set; }
        public Guid DeployJobId { get; set; }
        public Guid PackageId { get; set; }
        public string TargetMachine { get; set; }
        public string Event { get; set; }
        public Guid SnapshotId { get; set; }
        public SoftwarePackageSnapshot Snapshot { get; set; }
        /// <summary>Gets or sets the time of the event (UTC).</summary>
        public DateTime Timestamp { get; set; }
        public bool? ProtectionActive { get; set; }
    }
}
