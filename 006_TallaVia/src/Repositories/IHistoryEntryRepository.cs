/*
 * History repository that adds a lookup of entries by package id and target machine.
 */
using System;
using System.Collections.Generic;
using TallaVia.Models;

namespace TallaVia.Repositories
{
    public interface IHistoryEntryRepository : IRepository<HistoryEntry>
    {
        IEnumerable<HistoryEntry> GetHistoryWithSnapshots(Guid packageId, string targetMachine);
    }
}
