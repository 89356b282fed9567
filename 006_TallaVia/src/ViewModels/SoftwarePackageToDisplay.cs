using System;

namespace TallaVia.ViewModels
{
    /// <summary>
    /// A software package as the catalogue, the local library and the deploy service show it.
    /// </summary>
    public class SoftwarePackageToDisplay
    {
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
        public bool RequiredDownloadRequest { get; set; }
        /// <summary>
        /// True unless it is set otherwise.
        /// </summary>
        public bool UninstallAvailable { get; set; } = true;

        public override string ToString()
        {
            // A null or blank version shows the name alone; otherwise it shows "name version",
            // e.g. "Editor 2.1". The list entries use this as their label.
            return String.IsNullOrWhiteSpace(SoftwareVersion) ? SoftwareName : SoftwareName + " " + SoftwareVersion;
        }
    }
}
