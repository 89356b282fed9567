using System;
using System.Linq;
using TallaVia.Context;
using TallaVia.Models;
using TallaVia.Repositories;

namespace TallaVia.Persistence
{
  /// <summary>
  /// Repository for retrieving and storing software package snapshots.
  /// </summary>
  public class SnapshotRepository : Repository<SoftwarePackageSnapshot>, ISnapshotRepository
  {
    public SnapshotRepository(SqlLiteContext context) : base(context)
    {
    }

    /// <summary>
    /// Retrieves the snapshot of a package version; throws EntityNotFoundException when there is none.
    /// </summary>
    public SoftwarePackageSnapshot Get(Guid packageId, string version) => Single(p => p.PackageId == packageId && p.SoftwareVersion == version);

    /// <summary>
    /// Gets the highest stored version of a package (numeric where the versions parse as such), or
    /// an empty string when none is stored.
    /// </summary>
    public string GetLatestVersion(Guid packageId) => Context.Packages
        .Where(p => p.PackageId == packageId)
        .Select(p => p.SoftwareVersion)
        .AsEnumerable()
        .OrderBy(v => Version.TryParse(v, out var parsed) ? parsed : new Version())
        .ThenBy(v => v, StringComparer.Ordinal)
        .LastOrDefault() ?? string.Empty;

    public bool CheckPackageExists(Guid packageId) => Context.Packages.Any(p => p.PackageId == packageId);

    public bool CheckVersionExists(Guid packageId, string version) => Context.Packages.Any(p => p.PackageId == packageId && p.SoftwareVersion == version);

    public bool CheckVersionExists(Guid packageId, string version, string internalVersion) =>
        Context.Packages.Any(p => p.PackageId == packageId && p.SoftwareVersion == version && p.InternalVersion == internalVersion);
  }
}
