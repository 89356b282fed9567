using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Extensions.Configuration;
using TallaVia.Models;
using TallaVia.Persistence;

namespace TallaVia.Services
{
  /// <summary>
  /// Writes and reads the install history. Entries may hold localization keys in braces, such as
  /// "{DownloadCompleted}"; "{{" and "}}" stand for plain braces.
  /// </summary>
  public class History
  {
    private static readonly Regex _tokens = new Regex(@"\{\{|\}\}|\{([^{}]*)\}");
    private readonly IUnitOfWork _unitOfWork;
    private readonly IConfigurationSection _texts;

    /// <param name="configuration">Holds the texts of the localization keys (section "Localization").</param>
    public History(IUnitOfWork unitOfWork, IConfiguration configuration)
    {
      _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
      _texts = (configuration ?? throw new ArgumentNullException(nameof(configuration))).GetSection("Localization");
    }

    public IEnumerable<HistoryEntry> Read(Guid packageId, string targetMachine) =>
      _unitOfWork.HistoryEntries.GetHistoryWithSnapshots(packageId, targetMachine).OrderBy(e => e.Timestamp);

    public void Write(DeployJob job, string entry, bool? protectionActive)
    {
      _ = job ?? throw new ArgumentNullException(nameof(job));
      _unitOfWork.HistoryEntries.Add(new HistoryEntry
      {
        HistoryEntryId = Guid.NewGuid(),
        DeployJobId = job.DeployJobId,
        PackageId = _unitOfWork.Snapshots.Get(job.SnapshotId).PackageId,
        TargetMachine = job.TargetMachine,
        Event = entry,
        SnapshotId = job.SnapshotId,
        Timestamp = DateTime.UtcNow,
        ProtectionActive = protectionActive
      });
    }

    /// <summary>
    /// Replaces each "{Key}" by its text (a key without text stands for itself) and "{{", "}}" by
    /// plain braces.
    /// </summary>
    public string ApplyLocalization(string text)
    {
      _ = text ?? throw new ArgumentNullException(nameof(text));
      return _tokens.Replace(text, m => m.Value == "{{" ? "{" : m.Value == "}}" ? "}" : _texts[m.Groups[1].Value] ?? m.Groups[1].Value);
    }

    /// <summary>
    /// Doubles the braces of a text so that ApplyLocalization shows it as it is.
    /// </summary>
    public string EscapeLocalization(string text)
    {
      _ = text ?? throw new ArgumentNullException(nameof(text));
      return text.Replace("{", "{{").Replace("}", "}}");
    }
  }
}
