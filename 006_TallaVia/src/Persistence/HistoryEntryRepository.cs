using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using TallaVia.Context;
using TallaVia.Models;
using TallaVia.Repositories;
using Microsoft.EntityFrameworkCore;

namespace TallaVia.Persistence
{
  /// <summary>
  /// Repository for retrieving and storing history entry data.
  /// </summary>
  public class HistoryEntryRepository : Repository<HistoryEntry>, IHistoryEntryRepository
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="HistoryEntryRepository"/> class.
    /// </summary>
    /// <param name="context">The datastore to read and store the repository entries from and to.</param>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "context is checked in base class")]
    public HistoryEntryRepository(SqlLiteContext context) : base(context)
    {
    }

    /// <summary>
    /// Retrieves all records for given software package and target system.
    /// </summary>
    /// <param name="packageId">The software package, the retrieved entries are made for.</param>
    /// <param name="targetMachine">The target system the software was installed on.</param>
    /// <returns>A list of history entries.</returns>
    [SuppressMessage("Maintainability", "CA1062:Validate arguments of public methods", Justification = "targetMachine is allowed to be null for querying everyone's history entries")]
    public IEnumerable<HistoryEntry> GetHistoryWithSnapshots(Guid packageId, string targetMachine) => Context.History.Include(e => e.Snapshot).Where(e => e.PackageId == packageId && e.TargetMachine == targetMachine).ToList();
  }
}
