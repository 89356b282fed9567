using TallaVia.Context;
using TallaVia.Repositories;

namespace TallaVia.Persistence
{
  /// <summary>
  /// The repositories over the request's database context.
  /// </summary>
  public class UnitOfWork : IUnitOfWork
  {
    public UnitOfWork(SqlLiteContext context)
    {
      DeployJobs = new DeployJobRepository(context);
      Snapshots = new SnapshotRepository(context);
      HistoryEntries = new HistoryEntryRepository(context);
    }

    public IDeployJobRepository DeployJobs { get; }
    public ISnapshotRepository Snapshots { get; }
    public IHistoryEntryRepository HistoryEntries { get; }

    /// <summary>
    /// Leaves the context alone: it belongs to the request scope, and ContextSaver saves it after
    /// the request.
    /// </summary>
    public void Dispose()
    {
    }
  }
}
