using System;
using System.Collections.Generic;
using System.Linq;
using TallaVia.ViewModels;
using Microsoft.Extensions.Caching.Memory;
using TallaVia.Exceptions;
using TallaVia.Models;
using static TallaVia.ViewModels.ReportModel;

namespace TallaVia.Services
{
  /// <summary>
  /// Provides means to communicate and share the progress state of a job.
  /// </summary>
  public class ProgressWatcher
  {
    private readonly History _history;
    private readonly PackageStore _packageStore;
    private readonly JobStore _jobStore;
    private readonly IMemoryCache _memoryCache;

    /// <summary>
    /// Initializes a new instance of the <see cref="ProgressWatcher"/> class.
    /// </summary>
    /// <param name="history">A history to write job status to.</param>
    /// <param name="packageStore">Provides knowledge about package versions.</param>
    /// <param name="memoryCache">A cache to store status data.</param>
    public ProgressWatcher(History history, PackageStore packageStore, JobStore jobStore, IMemoryCache memoryCache)
    {
      _history = history ?? throw new ArgumentNullException(nameof(history));
      _packageStore = packageStore ?? throw new ArgumentNullException(nameof(packageStore));
      _jobStore = jobStore ?? throw new ArgumentNullException(nameof(jobStore));
      _memoryCache = memoryCache ?? throw new ArgumentNullException(nameof(memoryCache));
    }

    /// <summary>
    /// Adds the installation status to the given job's progress report. The download is set to 100%.
    /// </summary>
    /// <param name="jobId">The job id.</param>
    /// <param name="entry">The localization key by which the translation can be resolved.</param>
    /// <param name="identifer">The localization to search in available sources.</param>
    /// <param name="protectionActive">Whether write protection is used on the target machine.</param>
    public void ReportInstallStatus(Guid jobId, string entry, DkiMessage identifer = DkiMessage.None, bool? protectionActive = null)
    {
      _ = entry ?? throw new ArgumentNullException(nameof(entry));

      // A job with no cached progress starts from a fresh model, so install statuses can be
      // reported without any download progress having come in first.
      var report = _memoryCache.TryGetValue(jobId, out ProgressModel progress) ? progress : new ProgressModel();

      // Write download progress updates to history
      if (report.DownloadProgress != null)
      {
        var job = _jobStore.GetJob(jobId);
        _history.Write(job, "{DownloadCompleted}", protectionActive);
      }

      report.InstallStatuses.Add((identifer, entry, protectionActive));
      report.DownloadProgress = null;
      report.State = ProgressType.Installation;

      // Progress stays cached for seven days after its last update and is refreshed on every
      // report.
      _ = _memoryCache.Set(jobId, report, TimeSpan.FromDays(7));
    }

    /// <summary>
    /// Sets the download progress by percent (0% - 100%).
    /// </summary>
    /// <param name="jobId">The job id.</param>
    /// <param name="progress">The progress in percent.</param>
    public void SetDownloadProgress(Guid jobId, float progress)
    {
      if (!_memoryCache.TryGetValue(jobId, out ProgressModel model))
      {
        model = new ProgressModel();
      }

      // Download progress is accepted only while the job is still in its initial state; once
      // installation statuses come in, later download updates throw.
      if (model.State != ProgressType.None)
      {
        throw new ProgressException($"Job with id {jobId} has already a higher state than {ProgressType.None} ({(int)ProgressType.None})");
      }

      model.DownloadProgress = progress;

      _ = _memoryCache.Set(jobId, model, TimeSpan.FromDays(7));
    }

    /// <summary>
    /// Gets the progress model of a running job.
    /// </summary>
    /// <param name="jobId">The job id.</param>
    /// <returns>The progress model of the job.</returns>
    public ProgressModel GetProgress(Guid jobId)
    {
      if (!_memoryCache.TryGetValue(jobId, out ProgressModel model))
      {
        throw new ProgressException($"No progress available for job with id {jobId}");
      }
      // Localizing works on a copy so the cached model keeps its raw keys for later calls and for
      // WriteProgressToHistory.
      var localizedModel = new ProgressModel(model);

      // Localize messages
      localizedModel.InstallStatuses = localizedModel.InstallStatuses
        .Select(s => (s.dkiMessageId, _history.ApplyLocalization("{" + s.text + "}"), s.protectionActive))
        .ToList();

      return localizedModel;
    }

    public void WriteProgressToHistory(DeployJob job)
    {
      // Nothing is written when the job has no cached progress or no install statuses yet.
      if (_memoryCache.TryGetValue(job.DeployJobId, out ProgressModel progress) && progress.InstallStatuses.Count > 0)
      {
        var (packageId, version) = _packageStore.ResolveSnapshotId(job.SnapshotId);
        foreach (var status in progress.InstallStatuses)
        {
          _history.Write(job, LocalizeStatus(status), status.protectionActive);
        }
      }
    }

    /// <summary>
    /// Localizes a job status report.
    /// </summary>
    /// <param name="status">The status the get the translated message for.</param>
    /// <returns>The correctly localized message.</returns>
    public string LocalizeStatus((DkiMessage dkiMessageId, string text, bool? protectionActive) status)
    {
      if (status.dkiMessageId == DkiMessage.None)
      {
        return "{" + status.text + "}";
      }
      else
      {
        // Produces the message key and the text key, each in braces, followed by the numeric
        // message id, for example "{Key}: {Text} (42)".
        return $"{{{status.dkiMessageId}}}: {{{status.text}}} ({(int)status.dkiMessageId})";
      }
    }

    /// <summary>
    /// Holds progress data for a job that is about to being executed or is on the run.
    /// </summary>
    public class ProgressModel
    {
      /// <summary>
      /// Initializes a new instance of the <see cref="ProgressModel"/> class.
      /// </summary>
      public ProgressModel()
      {
        State = ProgressType.None;
        InstallStatuses = new List<(DkiMessage, string, bool?)>();
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="ProgressModel"/> class.
      /// </summary>
      /// <param name="model">The model to copy from</param>
      public ProgressModel(ProgressModel model)
      {
        _ = model ?? throw new ArgumentNullException(nameof(model));

        State = model.State;
        // The list is copied so that changing the copy's statuses does not change the cached
        // model.
        InstallStatuses = model.InstallStatuses.ToList();
        DownloadProgress = model.DownloadProgress;
      }

      /// <summary>Gets or sets the current progress state.</summary>
      public ProgressType State { get; set; }

      /// <summary>Gets or sets the list of status events reported by the installer on the target machine. Tuple DkiMessageId, Text, ProtectionActive.</summary>
      public IList<(DkiMessage dkiMessageId, string text, bool? protectionActive)> InstallStatuses { get; set; } = new List<(DkiMessage, string, bool?)>();

      /// <summary>Gets or sets the download progress as fraction from 0 to 1.</summary>
      public float? DownloadProgress { get; set; }
    }
  }
}
