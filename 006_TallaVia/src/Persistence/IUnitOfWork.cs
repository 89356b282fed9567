/*
 * Bundles the job, snapshot and history repositories in one disposable unit.
 */
using System;
using TallaVia.Repositories;

namespace TallaVia.Persistence
{
    public interface IUnitOfWork : IDisposable
    {
        IDeployJobRepository DeployJobs { get; }
        ISnapshotRepository Snapshots { get; }
        IHistoryEntryRepository HistoryEntries { get; }
    }
}
