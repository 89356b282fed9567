/*
 * HTTP API under api/deploy through which clients upload packages in chunks, create and list
 * deploy jobs, download a pending job's package and configuration, and report progress. Package
 * work goes to PackageStore, job lookup and state to JobStore, history text to History, and
 * progress to ProgressWatcher. List and history results are converted to view models with IMapper.
 * Most actions throw on bad input and carry ApiExceptionFilter; ReportBinary instead catches every
 * exception and answers 400. An upload starts with StorePackage and continues with one
 * StorePackageUpload call per chunk.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using AutoMapper;
using TallaVia.Persistence;
using TallaVia.ViewModels;
using TallaVia.Models;
using TallaVia.Services;
using TallaVia.Filters;
using TallaVia.Exceptions;

namespace TallaVia.Controllers
{
    [Route("api/deploy")]
    public class QuaterexDeployController : Controller
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly IMapper _mapper;
        private readonly PackageStore _packageStore;
        private readonly JobStore _jobStore;
        private readonly History _history;
        private readonly ProgressWatcher _progressWatcher;
        private readonly ILogger<QuaterexDeployController> _logger;

        /// <summary>
        /// Every dependency is required; a null one throws ArgumentNullException at construction.
        /// </summary>
        public QuaterexDeployController(IUnitOfWork unitOfWork, IMapper mapper, PackageStore packageStore, JobStore jobStore, History history, ProgressWatcher progressWatcher, ILogger<QuaterexDeployController> logger)
        {
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
            _mapper = mapper ?? throw new ArgumentNullException(nameof(mapper));
            _packageStore = packageStore ?? throw new ArgumentNullException(nameof(packageStore));
            _jobStore = jobStore ?? throw new ArgumentNullException(nameof(jobStore));
            _history = history ?? throw new ArgumentNullException(nameof(history));
            _progressWatcher = progressWatcher ?? throw new ArgumentNullException(nameof(progressWatcher));
            _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>
        /// First step of an upload: it registers the package metadata, declared zip length and
        /// checksum, and returns the upload id and the chunk size for the StorePackageUpload calls
        /// that follow.
        /// </summary>
        [HttpPost("StorePackage")]
        [ApiExceptionFilter]
        public async Task<StorePackageResult> StorePackage([FromBody]StorePackageModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }
            // A body without Package is rejected before any upload is opened.
            if (model.Package == null)
            {
                throw new ArgumentNullException(nameof(model.Package));
            }

            var (uploadId, chunkSize) = await _packageStore.BeginUpload(model.Package, model.PackageZipLength, model.Checksum);
            return new StorePackageResult(uploadId, chunkSize);
        }

        /// <summary>
        /// [action] expands to the method name, giving
        /// api/deploy/StorePackageUpload/{uploadId}/{ordinal}; the chunk arrives as a form file
        /// named filePart.
        /// </summary>
        [HttpPost("[action]/{uploadId}/{ordinal}")]
        [ApiExceptionFilter]
        public async Task<StorePackageUploadResult> StorePackageUpload(Guid uploadId, int ordinal, IFormFile filePart)
        {
            if (filePart == null)
            {
                throw new ArgumentNullException(nameof(filePart));
            }

            // The chunk stream is disposed when the using block ends, after UploadChunk has
            // finished with it.
            using (var packageStream = filePart.OpenReadStream())
            {
                bool transferSucceded =
                await _packageStore.UploadChunk(uploadId, ordinal, packageStream);

                // A false result from UploadChunk is returned to the client as is, not turned into
                // an exception.
                return new StorePackageUploadResult(transferSucceded);
            }
        }

        [HttpGet("UnstorePackage")]
        [ApiExceptionFilter]
        public ApiResult UnstorePackage(Guid packageId, string version = null)
        {
            // A null version is passed on to DeletePackage, which decides what is removed in that
            // case.
            _packageStore.DeletePackage(packageId, version);
            return new ApiResult();
        }

        /// <summary>
        /// Streams the zip of the snapshot the job points to. This action has no
        /// ApiExceptionFilter, so that filter does not handle the JobException thrown below.
        /// </summary>
        [HttpGet("RetrievePackage")]
        public IActionResult RetrievePackage(Guid jobId)
        {
            var job = _jobStore.GetJob(jobId);
            if (job.State != JobState.Pending)
            {
                throw new JobException("Package downloads are only available for pending jobs.");
            }

            // The job stores only a snapshot id, so it is resolved to a package id and version
            // before the file is opened.
            var (packageId, version) = _packageStore.ResolveSnapshotId(job.SnapshotId);
            var (packageStream, filename) = _packageStore.OpenPackageReadStream(packageId, version);

            // The unit of work is disposed before the file result is returned, so nothing after
            // this point in the request may use the repositories.
            _unitOfWork.Dispose();
            // Content-Length is read from the opened stream, so that stream must support Length.
            Response.Headers.Add("Content-Length", packageStream.Length.ToString());
            return File(packageStream, "application/octet-stream", filename);
        }

        [HttpGet("CheckPackageStoredEx")]
        [ApiExceptionFilter]
        public CheckPackageStoredResult CheckPackageStoredEx(Guid packageId, string version, string internalVersion)
        {
            // Only version is required; internalVersion may be null and is passed through to
            // VersionExists.
            if (version == null)
            {
                throw new ArgumentNullException(nameof(version));
            }

            var versionExists = _packageStore.VersionExists(packageId, version, internalVersion);
            return new CheckPackageStoredResult(versionExists);
        }

        [HttpPost("CreateJob")]
        [ApiExceptionFilter]
        public CreateJobResult CreateJob([FromBody]CreateJobModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            var jobId =
            _jobStore.CreateJob(model.PackageId, model.TargetMachine, model.DeployActions, model.DeployOptions, model.AdditionalOptions);
            return new CreateJobResult(jobId);
        }

        /// <summary>
        /// Like RetrievePackage, this refuses jobs that are no longer Pending.
        /// </summary>
        [HttpGet("RetrieveConfigurationFile")]
        [ApiExceptionFilter]
        public RetrieveConfigurationFileResult RetrieveConfigurationFile(Guid jobId)
        {
            var job = _jobStore.GetJob(jobId);
            if (job.State != JobState.Pending)
            {
                throw new JobException("Configuration files are only available for pending jobs.");
            }
            return new RetrieveConfigurationFileResult(job.ConfigurationFile);
        }

        [HttpGet("ListPendingJobs")]
        [ApiExceptionFilter]
        public ListJobsResult ListPendingJobs(string targetMachine)
        {
            if(targetMachine == null)
            {
                throw new ArgumentNullException(nameof(targetMachine));
            }
            // The mapping comes from DefaultProfile: DeployJobId becomes JobId and the snapshot
            // becomes SoftwarePackage.
            var jobs = _mapper.Map<List<JobToDisplay>>(_jobStore.ListPendingJobs(targetMachine));

            return new ListJobsResult(jobs);
        }

        [HttpGet("ListCompletedJobs")]
        [ApiExceptionFilter]
        public ListJobsResult ListCompletedJobs(string targetMachine)
        {
            if (targetMachine == null)
            {
                throw new ArgumentNullException(nameof(targetMachine));
            }

            // Same mapping as ListPendingJobs, applied to completed jobs.
            var jobs = _mapper.Map<List<JobToDisplay>>(_jobStore.ListCompletedJobs(targetMachine));

            return new ListJobsResult(jobs);
        }

        [HttpGet("DeleteJob")]
        [ApiExceptionFilter]
        public ApiResult DeleteJob(Guid jobId)
        {
            _jobStore.DeleteJob(jobId);
            return new ApiResult();
        }

        [HttpGet("MarkJobAsDone")]
        [ApiExceptionFilter]
        public ApiResult MarkJobAsDone(Guid jobId)
        {
            // Once a job is Done, package and configuration downloads for it are refused.
            _jobStore.MarkJobAsDone(jobId);
            return new ApiResult();
        }

        [HttpGet("ReadHistory")]
        [ApiExceptionFilter]
        public ReadHistoryResult ReadHistory(Guid packageId, string targetMachine)
        {
            if (targetMachine == null)
            {
                throw new ArgumentNullException(nameof(targetMachine));
            }

            var historyEntries = _history.Read(packageId, targetMachine);
            // Mapping runs LocalizerResolver on every entry and reads SoftwareVersion from each
            // entry's Snapshot.
            var entries = _mapper.Map<List<HistoryEntryToDisplay>>(historyEntries);

            return new ReadHistoryResult(packageId, targetMachine, entries);
        }

        [HttpGet("WriteHistory")]
        [ApiExceptionFilter]
        public ApiResult WriteHistory(Guid jobId, string historyEntry, bool? protectionActive)
        {
            var job = _jobStore.GetJob(jobId);
            // Client text is escaped before storage; ReadHistory applies localization when entries
            // are read back.
            var escaped = _history.EscapeLocalization(historyEntry);
            _history.Write(job, escaped, protectionActive);
            return new ApiResult();
        }

        [HttpPost("Report")]
        [ApiExceptionFilter]
        public ApiResult Report([FromBody]ReportModel model)
        {
            if (model == null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            // Download reports carry a progress value and install reports carry a status string;
            // any other Type is rejected.
            switch (model.Type)
            {
                case ReportModel.ProgressType.Download:
                    _progressWatcher.SetDownloadProgress(model.JobId, model.DownloadProgress);
                    break;
                case ReportModel.ProgressType.Install:
                    // JSON install reports are always recorded as ACTION_STATUS, so they never
                    // trigger the terminate handling in ReportBinary.
                    _progressWatcher.ReportInstallStatus(model.JobId, model.InstallationStatus, DkiMessage.ACTION_STATUS, model.ProtectionActive);
                    break;
                default:
                    throw new ProgressException("Can't report progress. Invalid data.");
            }

            return new ApiResult();
        }

        [HttpPost("ReportBinary")]
        public IActionResult ReportBinary([FromBody]ReportBinaryModel model)
        {
            try
            {
                // JobId must have length 16 and the status must contain non-whitespace text. A
                // missing JobId gives a null length, which also fails the check.
                if (model.JobId?.Length != 16 ||
                    String.IsNullOrWhiteSpace(model.InstallationStatus))
                {
                    _logger.LogError("Invalid model state" + Environment.NewLine +
                    "Installation status: {InstallationStatus}" + Environment.NewLine +
                    "Job id length: {JobIdLength}", model.InstallationStatus ?? "null",
                    model.JobId?.Length);

                    return BadRequest();
                }

                var jobId = new Guid(model.JobId);

                // The status is recorded with the client's own message code before the terminate
                // check.
                _progressWatcher.ReportInstallStatus(jobId, model.InstallationStatus, model.IntMessage, model.ProtectionActive);

                // On ACTION_TERMINATE the job is fetched, its collected progress is written to
                // history, and then the job is marked Done.
                if (model.IntMessage == DkiMessage.ACTION_TERMINATE)
                {
                    _logger.LogInformation("ACTION_TERMINATE was sent by client. Writing reports to history...");
                    var job = _jobStore.GetJob(jobId);
                    _progressWatcher.WriteProgressToHistory(job);
                    _jobStore.MarkJobAsDone(jobId);
                    _logger.LogInformation($"Job with id {jobId} marked as done.");
                }

                return Ok();
            }
            catch (Exception ex)
            {
                // Any failure, including one after the status was already recorded, is logged with
                // event id 1 and answered with the same 400.
                _logger.LogError(1, ex, "An error occured");
                return BadRequest();
            }
        }

        [HttpGet("Progress")]
        [ApiExceptionFilter]
        public ProgressResult Progress(Guid jobId)
        {
            var progress = _progressWatcher.GetProgress(jobId);

            // A Download phase assumes DownloadProgress has a value; any phase other than Download
            // or Install throws ProgressException.
            switch (progress.State)
            {
                case ReportModel.ProgressType.Download:
                    return new DownloadProgressResult(progress.DownloadProgress.Value);
                case ReportModel.ProgressType.Install:
                    return new InstallProgressResult(progress.InstallStatuses);
                default:
                    throw new ProgressException($"No progress for job with id {jobId} found.");
            }
        }
    }
}
