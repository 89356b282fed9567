using System;
using System.Collections.Generic;
using RDT.DKIDeployFiles;

namespace TallaVia.ViewModels
{
    /// <summary>
    /// Starts a chunked package upload.
    /// </summary>
    public class StorePackageModel
    {
        public SoftwarePackageToDisplay Package { get; set; }
        public long PackageZipLength { get; set; }
        /// <summary>Gets or sets the sum of the 16 bytes of the package file's MD5 hash.</summary>
        public int Checksum { get; set; }
    }

    /// <summary>
    /// Creates a deploy job for the latest stored version of a package.
    /// </summary>
    public class CreateJobModel
    {
        public Guid PackageId { get; set; }
        public string TargetMachine { get; set; }
        public DeployActions DeployActions { get; set; }
        public DeployOptions DeployOptions { get; set; }
        public Dictionary<string, string> AdditionalOptions { get; set; }
    }

    /// <summary>
    /// A progress report of the client agent.
    /// </summary>
    public class ReportModel
    {
        /// <summary>
        /// Progress states. A job starts in the download state; None and Download, Install and
        /// Installation are one state under two names each.
        /// </summary>
        public enum ProgressType
        {
            None = 0,
            Download = 0,
            Install = 1,
            Installation = 1
        }

        public ProgressType Type { get; set; }
        public Guid JobId { get; set; }
        /// <summary>Gets or sets the download progress as fraction from 0 to 1.</summary>
        public float DownloadProgress { get; set; }
        public string InstallationStatus { get; set; }
        public bool? ProtectionActive { get; set; }
    }

    /// <summary>
    /// A status report of the client agent with the job id as its 16 bytes.
    /// </summary>
    public class ReportBinaryModel
    {
        public byte[] JobId { get; set; }
        public string InstallationStatus { get; set; }
        public DkiMessage IntMessage { get; set; }
        public bool? ProtectionActive { get; set; }
    }
}
