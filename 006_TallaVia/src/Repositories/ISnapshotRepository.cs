/*
 * Snapshot repository keyed by package id plus version string. It adds lookups for the latest
 * version and existence checks at the package, version and internal-version level.
 */
using System;
using TallaVia.Models;

namespace TallaVia.Repositories
{
    public interface ISnapshotRepository : IRepository<SoftwarePackageSnapshot>
    {
        SoftwarePackageSnapshot Get(Guid packageId, string version);
        string GetLatestVersion(Guid packageId);
        bool CheckPackageExists(Guid packageId);
        bool CheckVersionExists(Guid packageId, string version);
        bool CheckVersionExists(Guid packageId, string version, string internalVersion);
    }
}
