using System;
using System.Collections.Generic;
using RDT.DKIDeployFiles;

namespace TallaVia.ViewModels
{
    /// <summary>
    /// A deploy job of one target machine.
    /// </summary>
    public class JobToDisplay
    {
        public Guid JobId { get; set; }
        public SoftwarePackageToDisplay SoftwarePackage { get; set; }
        public string TargetMachine { get; set; }
        public DeployActions DeployActions { get; set; }
        /// <summary>Gets or sets the creation time (UTC).</summary>
        public DateTime Timestamp { get; set; }
    }

    /// <summary>
    /// One history entry of a job on a target machine.
    /// </summary>
    public class HistoryEntryToDisplay
    {
        public Guid JobId { get; set; }
        public string SoftwareVersion { get; set; }
        public string Event { get; set; }
        /// <summary>Gets or sets the time of the entry (UTC).</summary>
        public DateTime Timestamp { get; set; }
        public bool? ProtectionActive { get; set; }
    }

    /// <summary>
    /// One page of a catalogue search.
    /// </summary>
    public class SoftwareSearchResultsToDisplay
    {
        public Guid SearchId { get; set; }
        public List<SoftwarePackageToDisplay> Results { get; set; } = new List<SoftwarePackageToDisplay>();
    }
}
