using System;
using System.Collections.Generic;
using System.Linq;

namespace TallaVia.ViewModels
{
    /// <summary>
    /// Base of every answer of the deploy service. A failed call has a status code other than 0
    /// and the error text.
    /// </summary>
    public class ApiResult
    {
        public uint StatusCode { get; set; }
        public string StatusCodeText { get; set; }
    }

    public class StorePackageResult : ApiResult
    {
        public StorePackageResult(Guid uploadId, int chunkSize)
        {
            UploadId = uploadId;
            ChunkSize = chunkSize;
        }

        public Guid UploadId { get; }
        public int ChunkSize { get; }
    }

    public class StorePackageUploadResult : ApiResult
    {
        public StorePackageUploadResult(bool transferSucceeded)
        {
            TransferSucceeded = transferSucceeded;
        }

        /// <summary>Gets whether the last chunk came in and the package is stored.</summary>
        public bool TransferSucceeded { get; }
    }

    public class CheckPackageStoredResult : ApiResult
    {
        public CheckPackageStoredResult(bool exists)
        {
            Exists = exists;
        }

        public bool Exists { get; }
    }

    public class CreateJobResult : ApiResult
    {
        public CreateJobResult(Guid jobId)
        {
            JobId = jobId;
        }

        public Guid JobId { get; }
    }

    public class RetrieveConfigurationFileResult : ApiResult
    {
        public RetrieveConfigurationFileResult(string configurationFile)
        {
            ConfigurationFile = configurationFile;
        }

        public string ConfigurationFile { get; }
    }

    public class ListJobsResult : ApiResult
    {
        public ListJobsResult(List<JobToDisplay> jobs)
        {
            Jobs = jobs;
        }

        public List<JobToDisplay> Jobs { get; }
    }

    public class ReadHistoryResult : ApiResult
    {
        public ReadHistoryResult(Guid packageId, string targetMachine, List<HistoryEntryToDisplay> history)
        {
            PackageId = packageId;
            TargetMachine = targetMachine;
            History = history;
        }

        public Guid PackageId { get; }
        public string TargetMachine { get; }
        public List<HistoryEntryToDisplay> History { get; }
    }

    /// <summary>
    /// Progress of a running job: a <see cref="DownloadProgressResult"/> or an
    /// <see cref="InstallProgressResult"/>.
    /// </summary>
    public abstract class ProgressResult : ApiResult
    {
    }

    public class DownloadProgressResult : ProgressResult
    {
        public DownloadProgressResult(float progress)
        {
            Progress = progress;
        }

        /// <summary>Gets the download progress as fraction from 0 to 1.</summary>
        public float Progress { get; }
    }

    public class InstallProgressResult : ProgressResult
    {
        public InstallProgressResult()
        {
        }

        public InstallProgressResult(IList<(DkiMessage messageId, string message, bool? protectionActive)> statuses)
        {
            Statuses = statuses.Select(s => new InstallStatus { MessageId = s.messageId, Message = s.message, ProtectionActive = s.protectionActive }).ToList();
        }

        public List<InstallStatus> Statuses { get; set; } = new List<InstallStatus>();
    }

    /// <summary>
    /// One status the client agent reported during the installation.
    /// </summary>
    public class InstallStatus
    {
        public DkiMessage MessageId { get; set; }
        public string Message { get; set; }
        public bool? ProtectionActive { get; set; }
    }
}
