/*
 * Runs requests to the DKI deploy gateway on their own threads so the caller does not wait for
 * them. Each class stores its constructor arguments in readonly fields and then starts a new
 * Thread on its DoActionWorker method. That method makes one call to a static
 * Class_DKIDeployGatewayCom method. It then passes the result and the status text to a method on
 * HDMasterMainForm.instance. The upload class instead reports through a caller-supplied delegate,
 * and it can hold its thread back until StartWorkerThread is called.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using HDMShare;
using TallaVia.ViewModels;
using HDMaster.SoftwareDistribution;

namespace HDMaster
{
    /// <summary>
    /// Fire-and-forget worker that fetches the open jobs of one client. No reference to the thread
    /// is kept, so callers cannot wait for or query it.
    /// </summary>
    internal class Thread_DKIGetOpenTasks
    {
        private readonly ClientStrk _clientData;

        /// <summary>
        /// The field is assigned before Start, because the new thread reads _clientData as soon as
        /// it runs.
        /// </summary>
        internal Thread_DKIGetOpenTasks(ClientStrk inClientData)
        {
            _clientData = inClientData;

            // Erzeuge einen neuen Thread für das Handling des DKI-API-Worker-Vorgangs
            Thread worker = new Thread(DoActionWorker);
            worker.Start();
        }

        private void DoActionWorker()
        {
            // The gateway receives only the client name; the status code and text come back as
            // out-parameters and are forwarded unchanged.
            IReadOnlyCollection<JobToDisplay> openJobs = Class_DKIDeployGatewayCom.DKIGetOpenTasksForClient(_clientData.Name, out uint statusCode, out string statusCodeText);

            // This runs on the worker thread, not on the thread that created this object.
            HDMasterMainForm.instance.ClientStillShowAndShowDKIOpenTaskEntries(_clientData, openJobs, statusCode, statusCodeText);
        }
    }

    internal class Thread_DKIGetCompletedTasks
    {
        private readonly ClientStrk _clientData;

        internal Thread_DKIGetCompletedTasks(ClientStrk inClientData)
        {
            _clientData = inClientData;

            // Erzeuge einen neuen Thread für das Handling des DKI-API-Worker-Vorgangs
            Thread worker = new Thread(DoActionWorker);
            worker.Start();
        }
        private void DoActionWorker()
        {
            // Same flow as the open-jobs worker, but it asks for completed jobs and reports to the
            // matching form method.
            IReadOnlyCollection<JobToDisplay> completedJobs = Class_DKIDeployGatewayCom.DKIGetCompletedTasksForClient(_clientData.Name, out uint statusCode, out string statusCodeText);
            HDMasterMainForm.instance.ClientStillShowAndShowDKICompletedTaskEntries(_clientData, completedJobs, statusCode, statusCodeText);

        }
    }

    internal class Thread_DKIDeleteTask
    {
        private readonly JobToDisplay _jobToDisplay;
        private readonly ClientStrk _clientData;

        internal Thread_DKIDeleteTask(JobToDisplay inJobToDisplay, ClientStrk inClientData)
        {
            _jobToDisplay = inJobToDisplay;
            _clientData = inClientData;

            // Erzeuge einen neuen Thread für das Handling des DKI-API-Worker-Vorgangs
            Thread worker = new Thread(DoActionWorker);
            worker.Start();
        }

        private void DoActionWorker()
        {
            // Only the job id goes to the gateway. The outcome reaches the form solely as
            // statusCodeText, together with the job and client for context.
            Class_DKIDeployGatewayCom.DKIDeleteTaskForClient(_jobToDisplay.JobId, out string statusCodeText);

            HDMasterMainForm.instance.ClientStillShowAndTaskEntryHasBeenDeleted(_jobToDisplay, statusCodeText, _clientData);
        }
    }

    internal class Thread_DKIHistoryTask
    {
        private readonly JobToDisplay _jobToDisplay;
        private readonly ClientStrk _clientStrk;

        internal Thread_DKIHistoryTask(JobToDisplay inJobToDisplay, ClientStrk inClientStrk)
        {
            _jobToDisplay = inJobToDisplay;
            _clientStrk = inClientStrk;

            // Erzeuge einen neuen Thread für das Handling des DKI-API-Worker-Vorgangs
            Thread worker = new Thread(DoActionWorker);
            worker.Start();
        }

        private void DoActionWorker()
        {
            // The whole JobToDisplay is passed here, not just its id, and any status text is
            // returned separately from the history result.
            ReadHistoryResult historyResult = Class_DKIDeployGatewayCom.DKIGetHistoryForTask(_jobToDisplay, out string statusCodeText);

            HDMasterMainForm.instance.ClientStillShowAndShowDKITaskHistory(historyResult, _jobToDisplay, statusCodeText, _clientStrk);
        }
    }

    internal class Thread_DKIUploadTask
    {
        private readonly string _packageFilePath;
        private readonly ClientStrk _client;
        private readonly SoftwarePackageToDisplay _softwareData;
        private readonly RDT.DKIDeployFiles.DeployOptions _deployOpt;
        private readonly IProgress<float> _progress;
        private readonly UploadThreadResultDelegate _resultCallback;
        private readonly RDT.DKIDeployFiles.DeployActions _deployAction;
        private readonly Dictionary<string, string> _additionalOptions;
        /// <summary>
        /// The initializer is always overwritten in the constructor, which keeps the reference so
        /// that WorkerThreadState and StartWorkerThread can use it later.
        /// </summary>
        private readonly Thread _workerThread = null;
        private readonly byte _addTaskActionKind;

        /// <summary>
        /// With inCreateSuspended true the thread is created but left Unstarted, and the caller
        /// must start it through StartWorkerThread. The optional options dictionary and deploy
        /// actions are passed straight to the gateway.
        /// </summary>
        internal Thread_DKIUploadTask(string inPackageFilePath,
                                      ClientStrk inClientStrk,
                                      SoftwarePackageToDisplay inSoftwareData,
                                      RDT.DKIDeployFiles.DeployOptions inDeployOptions,
                                      IProgress<float> inProgress,
                                      UploadThreadResultDelegate inCallback,
                                      byte inAddTaskActionKind,
                                      Dictionary<string, string> inAdditionalOptions = null,
                                      RDT.DKIDeployFiles.DeployActions inDeployActions = default(RDT.DKIDeployFiles.DeployActions),
                                      bool inCreateSuspended = false)
        {
            _packageFilePath = inPackageFilePath;
            _client = inClientStrk;
            _softwareData = inSoftwareData;
            _deployOpt = inDeployOptions;
            _progress = inProgress;
            _resultCallback = inCallback;
            _deployAction = inDeployActions;
            _additionalOptions = inAdditionalOptions;
            _addTaskActionKind = inAddTaskActionKind;

            _workerThread = new Thread(DoActionWorker);
            
            // With the default of false, the upload starts while the constructor is still running.
            if (!inCreateSuspended)
            {
                _workerThread.Start();
            }
        }

        private void DoActionWorker()
        {
            // _progress goes to the gateway so that it can report upload progress. jobIdAsString
            // is handed to the callback whether or not the upload succeeded.
            bool uploadSuccessful = Class_DKIDeployGatewayCom.DKIUploadTask(_packageFilePath, _client.Name, _softwareData, _deployOpt, _progress, out string jobIdAsString, _additionalOptions, _deployAction);

            // The boolean is turned into a numeric code: true gives 0u and false gives 1208u, each
            // converted to UInt16. The callback is skipped when none was supplied.
            _resultCallback?.Invoke(Convert.ToUInt16(uploadSuccessful ? 0u : 1208u),
                                    _client,
                                    jobIdAsString,
                                    _addTaskActionKind);
        }

        /// <summary>
        /// Reads the live state on every access, so the value may already be out of date when the
        /// caller uses it.
        /// </summary>
        internal ThreadState WorkerThreadState
        {
            get
            {
                return _workerThread.ThreadState;
            }
        }

        internal bool StartWorkerThread()
        {
            // This compares the whole ThreadState value. After the constructor has started the
            // thread, the state is no longer Unstarted, so the method returns false and Start is
            // not called a second time.
            if (_workerThread?.ThreadState == ThreadState.Unstarted || _workerThread?.ThreadState == ThreadState.Suspended)
            {
                _workerThread?.Start();
                return true;
            }
            else
            {
                return false;
            }
        }

    }

    internal class Thread_DKICurrentTaskProgress
    {
        private readonly JobToDisplay _jobToDisplay;
        private readonly ClientStrk _workClient;

        internal Thread_DKICurrentTaskProgress(JobToDisplay inJobToDisplay, ClientStrk inClient)
        {
            _jobToDisplay = inJobToDisplay;
            _workClient = inClient;

            // Erzeuge einen neuen Thread für das Handling des DKI-API-Worker-Vorgangs
            Thread worker = new Thread(DoActionWorker);
            worker.Start();
        }

        private void DoActionWorker()
        {
            // Like the history worker, this passes the JobToDisplay and gets the status text
            // through an out-parameter.
            ProgressResult processResult = Class_DKIDeployGatewayCom.DKIGetCurrentTaskProgress(_jobToDisplay, out string statusCodeText);

            // Hands the job and client back with the result, so the form can link the progress to
            // the entry it belongs to.
            HDMasterMainForm.instance.ClientStillShowAndShowDKITaskProgress(processResult, _jobToDisplay, _workClient, statusCodeText);
        }
    }
}
