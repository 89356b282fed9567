/*
 * Part of the main form that holds static, shared instances of its sub-windows and an action
 * worker map, along with delegate types describing callbacks for tree view, list view, room,
 * signature, license and deployment task updates. The static fields are initialised once when the
 * type is first used and are shared by every form instance.
 */
using TallaVia.ViewModels;
using HDMShare;
using Newtonsoft.Json;
using BelreVel;
using RDT.DKIDeployFiles;
using RdtGateLib;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.IO.Ports;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace HDMaster
{
  public partial class HDMasterMainForm : Form
  {
    /// <summary>
    /// Each of these forms is constructed once at type initialisation and reused, not created per
    /// opening.
    /// </summary>
    internal static HDMaster_ActionQueue_Form FormActionQueueHandling = new HDMaster_ActionQueue_Form();
    internal static HDMaster_ClientUpdateReport_Form FormClientUpdateReport = new HDMaster_ClientUpdateReport_Form();
    internal static Client_SoftwareActivation_Form FormClientSoftwareActivation = new Client_SoftwareActivation_Form();
    /// <summary>
    /// Unlike the neighbouring forms, this one starts as null and is not created here.
    /// </summary>
    internal static Form_ValidateCentralServiceUpdateFolder FormValidateCentralServiceUpdateProgress = null;
    internal static Form_SoftwareDistributionTaskHistory FormSofwareDistributionTaskHistory = new Form_SoftwareDistributionTaskHistory();
    internal static Form_ClientHistory FormClientHistory = new Form_ClientHistory();
    internal static Form_Statistics FormStatistics = new Form_Statistics();
    internal static Form_Licenseoverview FormLicenseOverview = new Form_Licenseoverview();
    /// <summary>
    /// Clients keyed by a byte value. Being static, the map is shared across all form instances.
    /// </summary>
    internal static Dictionary<byte, ClientStrk> ActionWorkerList = new Dictionary<byte, ClientStrk>();
    /// <summary>
    /// Takes the local time at the moment the class is first initialised, not when the list is
    /// first filled.
    /// </summary>
    internal static DateTime ActionWorkerListTimer = DateTime.Now;

    private delegate void AddOrModifyListViewRoomCB(RoomStrk inRoomStrk);

    private delegate void AddRoomToHDMTreeViewCB(RoomStrk inRoomStrk);

    private delegate void AddToHDMTreeViewCB(ClientStrk inModifyClient);

    private delegate void ChangeSearchPictureBoxVisibilityCB(bool inMode);

    private delegate void CheckRoomStillShowingUpdateListViewBackgroundCB(uint inRoomID);

    /// <summary>
    /// Has the same signature as the open-task callback below. Both carry the task entries together
    /// with an error code and message.
    /// </summary>
    private delegate void ClientStillShowAndShowDKICompletedTaskEntriesCB(
      ClientStrk inClientData,
      IReadOnlyCollection<JobToDisplay> inTaskEntries,
      uint inErrorCode,
      string inErrorMessage);

    private delegate void ClientStillShowAndShowDKIOpenTaskEntriesCB(
      ClientStrk inClientData,
      IReadOnlyCollection<JobToDisplay> inTaskEntries,
      uint inErrorCode,
      string inErrorMessage);

    private delegate void ClientStillShowAndShowDKITaskHistoryCB(
      ReadHistoryResult inTaskHistory,
      JobToDisplay inJobItem,
      string inErrorMessage,
      ClientStrk inClientStrk);

    private delegate void ClientStillShowAndShowDKITaskProgressCB(
      ProgressResult inTaskProgress,
      JobToDisplay inJobItem,
      ClientStrk inClientStrk,
      string inErrorMessage);

    private delegate void ClientStillShowAndTaskEntryHasBeenAddedCB(
      ClientStrk inClientStrk,
      DeployActions inDeployAction,
      byte inPackageKind,
      SoftwarePackageToDisplay inSoftwarePackage);

    private delegate void ClientStillShowAndTaskEntryHasBeenDeletedCB(
      JobToDisplay inJobToDelete,
      string inErrorMessage,
      ClientStrk inClientData);

    private delegate void EnumClientWithSamePasswordAndRepaintThemCB(
      string inPassword,
      bool inIsEncrypted);

    private delegate void EnumClientWithSamePasswordAndRepaintThemStrkCB(
      ClientStrk inClientStrk);

    /// <summary>
    /// The only public delegate here. It passes the updated packages and a flag marking whether
    /// they are the first batch.
    /// </summary>
    public delegate void GatePackageWorkDelegate(List<GatePackage> updatedPackage, bool inFirstPackages);

    private delegate void GetCurrentOnlineHDGClientVersionDelegate(
      int inNewHDGClientVersion,
      string inNewHDGClientVersionStr);

    private delegate void RemoveFromHDMTreeViewCB(
      string inClientName,
      string inClientSignatur);

    private delegate void RemoveFromListViewCB(string inClientName, string inSignatureName);

    private delegate void RemoveSignatureFromHDMTreeViewCB(SignatureStrk inSignature);

    /// <summary>
    /// Takes no arguments, so any state it needs must already be available to the form.
    /// </summary>
    private delegate void ValidateAllLicensesInsideTreeViewCallback();

    private delegate void ValidateSignatureInsideHDMTreeViewCB(
      SignatureStrk inSignature,
      bool inValidateClients);

    private delegate void VerifyRoomClientsPositionCB();
  }
}
