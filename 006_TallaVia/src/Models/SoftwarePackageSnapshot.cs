using System;
using System.ComponentModel.DataAnnotations;

namespace TallaVia.Models
{
    /// <summary>
    /// One stored version of a software package; its file lies in the package storage folder.
    /// </summary>
    public class SoftwarePackageSnapshot
    {
        [Key]
        public Guid SnapshotId { get; set; }
        public Guid PackageId { get; set; }
        public string SoftwareName { get; set; }
        public string SoftwareVersion { get; set; }
        public string InternalVersion { get; set; }
        public string Filename { get; set; }
        public byte[] Icon { get; set; }
        public string Author { get; set; }
        public string Hints { get; set; }
        public string Description { get; set; }
        public string Filesize { get; set; }
        public bool UninstallAvailable { get; set; } = true;
    }
}
