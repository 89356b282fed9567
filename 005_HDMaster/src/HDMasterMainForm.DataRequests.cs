/*
 * Requests per-client data from the gate service and shows results on the main form's tabs. Each
 * Trigger method does one of two things. For a client that is offline, or whose data may already
 * be stored, it reads saved packages from the gate and passes them to OnPackageUpdateWork. For an
 * online client, it queues the wanted package kind in ActionWorkerList under a lock and stamps
 * ActionWorkerListTimer. Software-distribution and deploy-user requests are registered with
 * FormActionQueueHandling and then sent straight through the gate client. The CheckClientStillShow
 * methods first use ClientStillShowing to confirm the client is still selected, or sits under the
 * selected room or signature node, and only then update controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PackageKind = HDMShare.PackageKind;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Shows the right lock-internet exclusion group for the client's version, then loads saved
        /// kind 21 data and/or queues a fresh kind 21 request when the client is online.
        /// </summary>
        private void TriggerGettingLockInternetExclusionInfo(HDMShare.ClientStrk inClientStrk,
          bool inGetAlsoOldPackages = true)
        {

            // The two visibility settings are exact opposites, so exactly one group box is
            // visible. They run before the early return, so a client with INiS installed still
            // gets the correct box shown.
            groupBox_LockInternetExclusionHDG11.Visible = inClientStrk.Version >= 11001000;
            groupBox_LockInternetExclusion.Visible = inClientStrk.Version < 11001000;

            if (inClientStrk.INiSinstalled)
                return;

            if (inGetAlsoOldPackages)
            {
                // Saved packages live under the namespace "<signature name>_EXTENDEDDATA" and the
                // name "<URL-encoded client name>_<kind string>". Every lookup in this file builds
                // its key this way.
                var package = HDMShare.HDMComDll.GetInstance(false).theGateClient.getPackage(
                  inClientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                  HttpUtility.UrlEncode(inClientStrk.Name) + "_" +
                  PackageKind.GetPackageKindString((byte)21));

                // A null result or Version 0 counts as no saved data, so nothing is pushed to
                // OnPackageUpdateWork.
                if (package != null && package.Version >= 1)
                {
                    var pkgs = new List<BelreVel.GatePackage>() { package };
                    OnPackageUpdateWork(pkgs, false);
                }
            }

            if (inClientStrk.Online)
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    // ActionWorkerList holds one client per package kind. Removing any existing
                    // entry before Add means the latest request for kind 21 replaces an earlier
                    // one instead of meeting a key already present.
                    if (ActionWorkerList.ContainsKey((byte)21))
                        ActionWorkerList.Remove((byte)21);
                    ActionWorkerList.Add((byte)21, inClientStrk);
                }
            }
        }

        /// <summary>
        /// Chooses the task-data package kind by client version. Offline clients get their saved
        /// packages; online clients get queued requests. Clients from 7001000 up to but not
        /// including 8001000 also need kind 16.
        /// </summary>
        private void TriggerGettingClientTaskData(HDMShare.ClientStrk inclientStrk)
        {
            var gateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;

            byte packageKind;
            // Example: version 7500000 uses kind 12 plus kind 16, and version 8001000 or later
            // uses kind 19 only.
            if (inclientStrk.Version < 8001000)
                packageKind = 12;
            else
                packageKind = 19;

            if (!inclientStrk.Online)
            {
                var package = gateClient.getPackage(
                  inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                  HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                  PackageKind.GetPackageKindString(packageKind));

                BelreVel.GatePackage package16 = null;
                if (inclientStrk.Version >= 7001000 && inclientStrk.Version < 8001000)
                {
                    package16 = gateClient.getPackage(
                      inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                      HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                      PackageKind.GetPackageKindString((byte)16));
                }

                // Only packages that exist and have Version 1 or higher are collected, and
                // OnPackageUpdateWork is called once for all of them, or not at all if none
                // qualify.
                var pkgs = new List<BelreVel.GatePackage>();
                if (package != null && package.Version >= 1)
                    pkgs.Add(package);
                if (package16 != null && package16.Version >= 1)
                    pkgs.Add(package16);

                if (pkgs.Count > 0)
                    OnPackageUpdateWork(pkgs, false);
            }
            else
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey(packageKind))
                        ActionWorkerList.Remove(packageKind);

                    ActionWorkerList.Add(packageKind, inclientStrk);

                    // Kind 16 is always cleared, even for clients outside the version range. This
                    // drops an entry left by an earlier client, and it is then re-added only when
                    // this client needs it.
                    if (ActionWorkerList.ContainsKey((byte)16))
                        ActionWorkerList.Remove((byte)16);
                    if (inclientStrk.Version >= 7001000 && inclientStrk.Version < 8001000)
                        ActionWorkerList.Add((byte)16, inclientStrk);
                }
            }
        }

        /// <summary>
        /// Always delivers a kind 50 package to OnPackageUpdateWork, either the saved one or a
        /// generated default, and never queues a request.
        /// </summary>
        private void TriggerGettingPowerSaverData(HDMShare.ClientStrk inclientStrk)
        {
            var gateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;

            var package = gateClient.getPackage(
              inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
              HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
              PackageKind.GetPackageKindString((byte)50));

            // With no saved package, a default record is built: every shutdown and WOL flag is
            // false and every time is midnight today.
            if (package == null || package.Version < 1)
            {
                var dummy = new HDMShare.tPowerSaverStrk();
                dummy.ShutdownEnabled = false;
                dummy.ShutdownTime = DateTime.Now.Date;
                dummy.WOLEnabled = false;
                dummy.WOLTime = DateTime.Now.Date;
                dummy.Task1_ShutdownEnabled = false;
                dummy.Task1_ShutdownTime = DateTime.Now.Date;
                dummy.Task1_WOLEnabled = false;
                dummy.Task1_WOLTime = DateTime.Now.Date;
                dummy.Task2_ShutdownEnabled = false;
                dummy.Task2_ShutdownTime = DateTime.Now.Date;
                dummy.Task2_WOLEnabled = false;
                dummy.Task2_WOLTime = DateTime.Now.Date;
                dummy.Task3_ShutdownEnabled = false;
                dummy.Task3_ShutdownTime = DateTime.Now.Date;
                dummy.Task3_WOLEnabled = false;
                dummy.Task3_WOLTime = DateTime.Now.Date;

                // Moves the year of WOLTime to 2027 whatever today's year is. For example, in 2024
                // this is AddYears(-2024 + 127 + 1900) = AddYears(3).
                dummy.WOLTime = dummy.WOLTime.AddYears(dummy.WOLTime.Year * -1 + 127 + 1900);

                // The default record is wrapped the way a real reply would be: a gate data package
                // with return code 0 and kind 50, inside a GatePackage of version 1, so the
                // downstream handler accepts it.
                var dataPkg = new HDMShare.GateDataPackage();
                dataPkg.Data = HDMShare.HDMComDll.StructureToByteArray(dummy);
                dataPkg.Header.ReturnCode = 0;
                dataPkg.Header.Kind = 50;

                package = new BelreVel.GatePackage
                {
                    Version = 1,
                    Name = inclientStrk.Name + "_" +
                           PackageKind.GetPackageKindString((byte)50),
                    Namespace = inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                    Data = HDMShare.HDMComDll.GateDataPackageToByteArray(dataPkg)
                };
            }

            var pkgs = new List<BelreVel.GatePackage> { package };
            OnPackageUpdateWork(pkgs, false);
        }

        /// <summary>
        /// Handles kind 10 data. An offline client with a saved package gets it passed on, an
        /// offline client without one gets nothing, and an online client gets a queued request.
        /// </summary>
        private void TriggerGettingClientOptionsVisibilityData(HDMShare.ClientStrk inclientStrk)
        {
            var gateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;
            var pkgs = new List<BelreVel.GatePackage>();

            if (!inclientStrk.Online)
            {
                var package = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                  HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                  PackageKind.GetPackageKindString((byte)10));

                if (package != null && package.Version >= 1)
                {
                    pkgs.Add(package);
                    OnPackageUpdateWork(pkgs, false);
                    return;
                }
            }
            else
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey((byte)10))
                        ActionWorkerList.Remove((byte)10);
                    ActionWorkerList.Add((byte)10, inclientStrk);
                }
            }
        }

        /// <summary>
        /// Same pattern as the kind 10 method, but for package kind 82.
        /// </summary>
        private void TriggerGettingClientSeminarResetData(HDMShare.ClientStrk inclientStrk)
        {
            var gateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;
            var pkgs = new List<BelreVel.GatePackage>();

            if (!inclientStrk.Online)
            {
                var package = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                  HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                  PackageKind.GetPackageKindString((byte)82));
                if (package != null && package.Version >= 1)
                {
                    pkgs.Add(package);
                    OnPackageUpdateWork(pkgs, false);
                    return;
                }
            }
            else
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey((byte)82))
                        ActionWorkerList.Remove((byte)82);
                    ActionWorkerList.Add((byte)82, inclientStrk);
                }
            }
        }

        /// <summary>
        /// Gathers option data only for clients below version 9001000; newer clients are left
        /// untouched here. Kinds 4, 6 and 8 apply only when INiS is not installed, and kind 14 only
        /// from version 7001000.
        /// </summary>
        private void TriggerGettingClientOptionsData(HDMShare.ClientStrk inclientStrk)
        {
            var gateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;
            var pkgs = new List<BelreVel.GatePackage>();

            if (inclientStrk.Version < 9001000)
            {
                if (!inclientStrk.Online)
                {
                    BelreVel.GatePackage package4 = null;
                    BelreVel.GatePackage package6 = null;
                    BelreVel.GatePackage package8 = null;
                    BelreVel.GatePackage package14 = null;

                    if (!inclientStrk.INiSinstalled)
                    {
                        package4 = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                          HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                          PackageKind.GetPackageKindString((byte)4));

                        package6 = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                          HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                          PackageKind.GetPackageKindString((byte)6));

                        package8 = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                          HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                          PackageKind.GetPackageKindString((byte)8));
                    }

                    if (inclientStrk.Version >= 7001000)
                        package14 = gateClient.getPackage(inclientStrk.Signature.Name + "_" + "EXTENDEDDATA",
                          HttpUtility.UrlEncode(inclientStrk.Name) + "_" +
                          PackageKind.GetPackageKindString((byte)14));

                    // Each saved package is added only if it exists with Version 1 or higher.
                    // Packages never fetched stay null and are skipped.
                    if (package4 != null && package4.Version >= 1)
                        pkgs.Add(package4);
                    if (package6 != null && package6.Version >= 1)
                        pkgs.Add(package6);
                    if (package8 != null && package8.Version >= 1)
                        pkgs.Add(package8);
                    if (package14 != null && package14.Version >= 1)
                        pkgs.Add(package14);

                    if (pkgs.Count >= 1)
                        OnPackageUpdateWork(pkgs, false);
                }
                else
                {
                    if (pkgs.Count >= 1)
                        OnPackageUpdateWork(pkgs, false);

                    lock (ActionWorkerList)
                    {
                        ActionWorkerListTimer = DateTime.Now;
                        // All four option kinds are cleared first, then re-added under the same
                        // INiS and version conditions as the offline path. This way a kind that no
                        // longer applies to this client does not stay queued.
                        if (ActionWorkerList.ContainsKey((byte)6))
                            ActionWorkerList.Remove((byte)6);

                        if (ActionWorkerList.ContainsKey((byte)4))
                            ActionWorkerList.Remove((byte)4);

                        if (ActionWorkerList.ContainsKey((byte)8))
                            ActionWorkerList.Remove((byte)8);

                        if (ActionWorkerList.ContainsKey((byte)14))
                            ActionWorkerList.Remove((byte)14);

                        if (!inclientStrk.INiSinstalled)
                        {
                            ActionWorkerList.Add((byte)6, inclientStrk);
                            ActionWorkerList.Add((byte)4, inclientStrk);
                            ActionWorkerList.Add((byte)8, inclientStrk);
                        }

                        if (inclientStrk.Version >= 7001000)
                            ActionWorkerList.Add((byte)14, inclientStrk);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the clients of one signature that are licensed and whose password is known. If
        /// the master license does not cover the client count, the list is empty.
        /// </summary>
        private List<HDMShare.ClientStrk> GetAllAvailableClients(HDMShare.SignatureStrk inSignature)
        {
            var outVal = new List<HDMShare.ClientStrk>();
            var clients = HDMShare.Clients.GetInstance();
            if (HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
            {
                var passwords = HDMShare.Passwords.GetInstance();

                foreach (var pair in clients.Clientlist)
                {
                    // A client is kept only if it is non-null, its signature equals inSignature
                    // under the == operator, ClientIsLicensed passes with true, and its password
                    // is known.
                    if (pair.Value != null)
                        if (pair.Value.Signature != null)
                            if (pair.Value.Signature == inSignature)
                                if (HDMShare.SharedFunctions.ClientIsLicensed(pair.Value, true))
                                    if (HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(
                                            mainOptions.MasterSerialMaxClients)
                                        && passwords.CheckPasswordKnown(pair.Value))
                                        outVal.Add(pair.Value);
                }
            }

            return outVal;
        }

        /// <summary>
        /// Room version of the lookup above. It walks the client-to-room mapping, keeps entries
        /// whose RoomID matches inRoom.ID, and resolves each key in Clientlist before applying the
        /// same license and password checks.
        /// </summary>
        private List<HDMShare.ClientStrk> GetAllAvailableClients(HDMShare.RoomStrk inRoom)
        {
            var outVal = new List<HDMShare.ClientStrk>();
            var clients = HDMShare.Clients.GetInstance();
            if (HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
            {
                var passwords = HDMShare.Passwords.GetInstance();

                foreach (var roomMappingKVP in clients.ClientInsideRoomList)
                {
                    HDMShare.ClientStrk clientStrk;
                    // A mapping entry whose client is missing from Clientlist or null is skipped
                    // instead of failing.
                    if (roomMappingKVP.Value.RoomID == inRoom.ID &&
                        clients.Clientlist.ContainsKey(roomMappingKVP.Key) &&
                        clients.Clientlist.TryGetValue(roomMappingKVP.Key, out clientStrk) && clientStrk != null)
                    {
                        if (HDMShare.SharedFunctions.ClientIsLicensed(clientStrk, true))
                            if (HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(
                                    mainOptions.MasterSerialMaxClients)
                                && passwords.CheckPasswordKnown(clientStrk))
                                outVal.Add(clientStrk);
                    }
                }
            }

            return outVal;
        }

        private void TriggerGettingRoomAndLicenseTaskData(List<HDMShare.ClientStrk> inClients)
        {
            GetTabRelatedClientData(tabPage_Tasks, inClients);
        }

        /// <summary>
        /// Only clients at version 4006000 or above get an HDD request; older clients in the list
        /// are skipped.
        /// </summary>
        private void TriggerGettingRoomAndLicenseHDDData(List<HDMShare.ClientStrk> inClients)
        {
            foreach (var client in inClients)
                if (client.Version >= 4006000)
                    TriggerGettingHDDClientData(client, true);
        }

        private void TriggerGettingRoomAndLicenseOptionsData(List<HDMShare.ClientStrk> inClients)
        {
            GetTabRelatedClientData(tabPage_Options, inClients);
        }

        /// <summary>
        /// Shows both wait indicators and marks them busy through Tag. Then, for each client, it
        /// registers actions 72 and 73 and constructs the open-task and completed-task thread
        /// objects; these objects are not kept here.
        /// </summary>
        private void TriggerGettingClientSoftwareDistibutionTasks(List<HDMShare.ClientStrk> inClients)
        {
            pictureBox_Software_Pending_Wait.Visible = true;
            pictureBox_Software_Pending_Wait.Tag = true;
            pictureBox_Software_Completed_Wait.Visible = true;
            pictureBox_Software_Completed_Wait.Tag = true;

            foreach (var client in inClients)
            {
                FormActionQueueHandling.AddNewAction(client, 72,
                  HDMShare.ActionMode.Normal);
                new Thread_DKIGetOpenTasks(client);

                FormActionQueueHandling.AddNewAction(client, 73,
                  HDMShare.ActionMode.Normal);
                new Thread_DKIGetCompletedTasks(client);
            }
        }

        /// <summary>
        /// Single-client overload that wraps the client in a one-item list.
        /// </summary>
        private void TriggerGettingClientSoftwareDistibutionTasks(HDMShare.ClientStrk inClientStrk)
        {
            TriggerGettingClientSoftwareDistibutionTasks(new List<HDMShare.ClientStrk> { inClientStrk });
        }

        /// <summary>
        /// Sends action 71 only when VerifyActionPackage returns a package for the client. The
        /// action is registered in the queue in AllClients mode before it is sent.
        /// </summary>
        private void TriggerRunOpenSoftwareDistributionTasks(HDMShare.ClientStrk inClientStrk)
        {
            var package = HDMShare.SharedFunctions.VerifyActionPackage(inClientStrk.Name, inClientStrk.Signature.Name, true);

            if (package != null)
            {
                FormActionQueueHandling.AddNewAction(inClientStrk, 71,
                  HDMShare.ActionMode.AllClients);
                // The action string comes from the kind 71 string and the password the user
                // entered for this client.
                HDMShare.HDMComDll.GetInstance(false).theGateClient.sendAction(
                  HDMShare.SharedFunctions.GetSimpleSendString(
                    HDMShare.PackageKind.GetPackageKindString((byte)71),
                    HDMShare.Passwords.GetInstance().GetUserEnteredPassword(inClientStrk)), package);
            }
        }

        /// <summary>
        /// Looks the client up by name and triggers the run only for a client found in Clientlist
        /// that is online.
        /// </summary>
        private void TriggerRunOpenSoftwareDistributionTasks(string inName, string inSignatureName)
        {
            var clients = HDMShare.Clients.GetInstance();

            HDMShare.ClientStrk client;
            if (clients.Clientlist.ContainsKey(inName) &&
                clients.Clientlist.TryGetValue(inName, out client) && client.Online)
                TriggerRunOpenSoftwareDistributionTasks(client);
        }

        /// <summary>
        /// Same flow as the run-tasks trigger, but with action kind 78.
        /// </summary>
        private void TriggerInitDeployUser(HDMShare.ClientStrk inClientStrk)
        {
            var package = HDMShare.SharedFunctions.VerifyActionPackage(inClientStrk.Name, inClientStrk.Signature.Name, true);

            if (package != null)
            {
                FormActionQueueHandling.AddNewAction(inClientStrk, 78,
                  HDMShare.ActionMode.AllClients);
                HDMShare.HDMComDll.GetInstance(false).theGateClient.sendAction(
                  HDMShare.SharedFunctions.GetSimpleSendString(
                    HDMShare.PackageKind.GetPackageKindString((byte)78),
                    HDMShare.Passwords.GetInstance().GetUserEnteredPassword(inClientStrk)), package);
            }
        }

        /// <summary>
        /// Sends action 80 with an extra deploy-user password. The string is "EXTENDED" followed by
        /// the Base64 of the serialized action structure and then the Base64 of the password bytes,
        /// with no separator between the two parts.
        /// </summary>
        private void TriggerInitDeployUser(HDMShare.ClientStrk inClientStrk, string inSWDUserPWD)
        {
            var package = HDMShare.SharedFunctions.VerifyActionPackage(inClientStrk.Name, inClientStrk.Signature.Name, true);

            if (package != null)
            {
                var outAction = new HDMShare.ExtendedSendActionStrk();
                // The action string is written into a fixed 40-length field and the user password
                // into a fixed 50-length field of the structure before it is serialized.
                AllShared.InsertStringWithFixedLength(out outAction.Action,
                  HDMShare.PackageKind.GetPackageKindString((byte)80),
                  40);
                AllShared.InsertStringWithFixedLength(out outAction.Password,
                  HDMShare.Passwords.GetInstance().GetUserEnteredPassword(inClientStrk), 50);
                // The password bytes come from Encoding.Default, so the bytes sent depend on the
                // encoding this process uses by default.
                var action = "EXTENDED" + Convert.ToBase64String(HDMShare.HDMComDll.StructureToByteArray(outAction)) +
                             Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(inSWDUserPWD));

                FormActionQueueHandling.AddNewAction(inClientStrk,
                  80, HDMShare.ActionMode.AllClients);
                HDMShare.HDMComDll.GetInstance(false).theGateClient.sendAction(action, package);
            }
        }

        /// <summary>
        /// Triggers the plain deploy-user action only for a named client found in Clientlist that
        /// is online.
        /// </summary>
        private void TriggerInitDeployUser(string inName, string inSignatureName)
        {
            var clients = HDMShare.Clients.GetInstance();

            HDMShare.ClientStrk client;
            if (clients.Clientlist.ContainsKey(inName) &&
                clients.Clientlist.TryGetValue(inName, out client) && client.Online)
                TriggerInitDeployUser(client);
        }

        /// <summary>
        /// Tells whether data for a client should still be shown. It returns true when the client's
        /// node is the selected node, or when its parent is the selected node and that parent is a
        /// room or signature node. outClientSelected is true only in the first case.
        /// </summary>
        private bool ClientStillShowing(string inName, out HDMShare.ClientStrk outClientStrk, out bool outClientSelected)
        {
            var outVal = false;

            var clientTreeNode = hdmTreeView1.GetClientNode(inName);
            outClientStrk = null;

            outClientSelected = false;

            // With no tree node for the name, or nothing selected, the method returns false with a
            // null client and not-selected.
            if (clientTreeNode != null && hdmTreeView1.SelectedNode != null)
            {
                outClientSelected = clientTreeNode == hdmTreeView1.SelectedNode;
                // && binds tighter than ||, so the room-or-signature type test applies only to the
                // parent case. Example: selecting the client's room node gives true with
                // outClientSelected false.
                if (outClientSelected || clientTreeNode.Parent == hdmTreeView1.SelectedNode &&
                    (hdmTreeView1.SelectedNode.GetType() == typeof(HDMRoomTreeNode) ||
                     hdmTreeView1.SelectedNode.GetType() == typeof(HDMSignatureTreeNode)))
                {
                    outClientStrk = clientTreeNode.Data;
                    outVal = true;
                }
            }

            return outVal;
        }

        private bool ClientStillShowing(string inName, out bool outClientSelected)
        {
            HDMShare.ClientStrk clientStrk;
            return ClientStillShowing(inName, out clientStrk, out outClientSelected);
        }

        /// <summary>
        /// Displays an HDD layout for a client still showing. A single selected client replaces the
        /// panel's layout; clients under a selected room or signature are merged into one shared
        /// layout.
        /// </summary>
        private void CheckClientStillShowAndShowHDDData(string inName, HDMShare.ExHDDLayoutStrk inHDDLayout,
          bool inOldPackage)
        {
            HDMShare.ClientStrk clientStrk;
            bool clientSelected;
            if (ClientStillShowing(inName, out clientStrk, out clientSelected))
            {
                // Data counts as old when the caller says so, or when the client is offline or has
                // no action handler.
                inOldPackage = inOldPackage || !clientStrk.Online || !clientStrk.HasActionHandler;

                HDDLayout hddLayout = null;

                if (clientSelected)
                {
                    RemoveHDDLayout();
                    hddLayout = new HDDLayout(inHDDLayout, clientStrk, inOldPackage, mainOptions);
                    panel_HDDLayout.Controls.Add(hddLayout);

                    SetUsageProgressBarValues(inHDDLayout, inOldPackage, clientStrk);
                }
                else
                {
                    // The first HDDLayout already in the panel receives this client's disks. If
                    // there is none, a new layout is created, so the first reply for a room or
                    // signature starts the shared view.
                    foreach (Control ctrl in panel_HDDLayout.Controls)
                        if (ctrl.GetType() == typeof(HDDLayout))
                        {
                            hddLayout = (HDDLayout)ctrl;
                            break;
                        }

                    if (hddLayout != null) hddLayout.AddClientHDD(inHDDLayout, clientStrk, inOldPackage);
                    else
                    {
                        hddLayout = new HDDLayout(inHDDLayout, clientStrk, inOldPackage, mainOptions);
                        panel_HDDLayout.Controls.Add(hddLayout);
                    }
                }

                // Notification panels change only for fresh data. Old packages leave the earlier
                // state in place.
                if (!inOldPackage)
                {
                    // The incomplete-layout warning needs the HDGUARD button check to pass, the
                    // client to be selected, and the client version to be 9207000 or higher.
                    var visible = EnableActivateHDGUARDToolStripButton(inHDDLayout, clientStrk) & clientSelected &&
                                  !(clientStrk.Version < 9207000);
                    flowLayoutPanel_notify_HDD.Visible = visible || clientStrk.Active || clientStrk.INiSinstalled;
                    panel_notify_HDD_WarningHDGUARDactive.Visible = clientStrk.Active;
                    panel_notify_HDD_INiSinstalled.Visible = clientStrk.INiSinstalled;
                    panel_notify_HDD_WarningHDDLayoutIncomplete.Visible = visible;
                }
            }
        }

        /// <summary>
        /// Shows the internet-lock state. It skips a selected client of version 9001000 or later
        /// and acts for older selected clients or for clients shown under a room or signature.
        /// </summary>
        private void CheckClientStillShowAndShowInternetLockData(string inName,
          HDMShare.tTeacherConsoleConfigStrk inTCCStrk, bool inOldPackage)
        {
            HDMShare.ClientStrk clientStrk;
            bool clientSelected;
            if (ClientStillShowing(inName, out clientStrk, out clientSelected))
            {
                if (!clientSelected || clientStrk.Version < 9001000)
                {
                    inOldPackage = inOldPackage || !clientStrk.Online;
                    if (clientSelected)
                    {
                        toolStripButton_LockInternet.Checked =
                          inTCCStrk.CurrentMode != 0;
                        checkBox_DefaultInternetLock.Checked =
                          inTCCStrk.DefaultMode != 0;
                    }
                    else
                    {
                        // For several clients, MakeCheckState combines the previous state with
                        // this client's mode. A null Tag marks the first client to be merged.
                        toolStripButton_LockInternet.CheckState = MakeCheckState(
                          toolStripButton_LockInternet.CheckState,
                          inTCCStrk.CurrentMode != 0,
                          toolStripButton_LockInternet.Tag == null);
                        checkBox_DefaultInternetLock.CheckState = MakeCheckState(
                          checkBox_DefaultInternetLock.CheckState,
                          inTCCStrk.DefaultMode != 0,
                          checkBox_DefaultInternetLock.Tag == null);
                    }

                    // Saving the state in Tag makes it non-null, so later clients in the same view
                    // merge with it instead of starting fresh.
                    toolStripButton_LockInternet.Tag = toolStripButton_LockInternet.CheckState;
                    checkBox_DefaultInternetLock.Tag = checkBox_DefaultInternetLock.CheckState;
                    // Default controls are enabled only from version 7001000, for fresh data, and
                    // when the client is inactive or at version 9001000 or later. Otherwise the
                    // group stays enabled only if the darken-screen or USB-block default is
                    // enabled.
                    if (clientStrk.Version >= 7001000 && !inOldPackage &&
                        (clientStrk.Active == false || clientStrk.Version >= 9001000))
                    {
                        checkBox_DefaultInternetLock.Enabled = true;
                        groupBox_TeacherConsoleDefaults.Enabled = true;
                    }
                    else
                    {
                        groupBox_TeacherConsoleDefaults.Enabled = checkBox_DefaultDarkenScreen.Enabled ||
                                                                  checkBox_DefaultUSBBlock.Enabled;
                    }

                    label_TeacherConsoleDefaults_Hint.Enabled = groupBox_TeacherConsoleDefaults.Enabled;
                }
            }
        }

        /// <summary>
        /// For the selected client only, adds one activation-status group to the status icons
        /// according to ProductState: 2 for pending, 3 for done, and any other value for expired.
        /// </summary>
        private void CheckClientStillShowAndShowLicenseDates(string inName,
          HDMShare.ClassHDMComDLL._LICENSE_DATES inLicenseDates)
        {
            HDMShare.ClientStrk clientStrk;
            bool clientSelected;
            if (ClientStillShowing(inName, out clientStrk, out clientSelected))
            {
                if (clientSelected)
                {
                    switch (clientStrk.ProductState)
                    {
                        case 2:
                            flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationPending);
                            if (clientStrk.Version >= 9207000)
                            {
                                // The remaining days run from now to the activation deadline, a
                                // Windows file time converted to local time. The value is floored
                                // and clamped to 0..60, so 12.7 days shows 12, a past date shows
                                // 0, and 90 days shows 60.
                                label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Text =
                                    Math.Min(Math.Max(Math.Floor(
                                                (DateTime.FromFileTime((long)inLicenseDates.LatesDateForSoftwareActivation) -
                                                 DateTime.Now).TotalDays),
                                            0),
                                        60).ToString(
                                        CultureInfo.CurrentCulture);
                                // Clients of version 9207000 or later get a two-line layout: the
                                // text at top 23, and the day label and value at top 51, with the
                                // value placed 4 pixels right of its label.
                                label_PropertiesClientStatus_SoftwareActivationPending.Top = 23;
                                label_PropertiesClientStatus_SoftwareActivationPendingDays.Top = 51;
                                label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Top = 51;
                                label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Left =
                                    label_PropertiesClientStatus_SoftwareActivationPendingDays.Left +
                                    label_PropertiesClientStatus_SoftwareActivationPendingDays.Width + 4;
                                label_PropertiesClientStatus_SoftwareActivationPendingDays.Visible = true;
                                label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Visible = true;
                            }
                            else
                            {
                                // Older clients show only the status text, moved to top 30, and
                                // the day labels are hidden.
                                label_PropertiesClientStatus_SoftwareActivationPending.Top = 30;
                                label_PropertiesClientStatus_SoftwareActivationPendingDays.Visible = false;
                                label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Visible = false;
                            }

                            break;
                        case 3:
                            flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationDone);
                            break;
                        default:
                            flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationExpired);
                            if (clientStrk.Version >= 9207000)
                            {
                                // The expired day count is floored and kept at 0 or above, with no
                                // upper limit, so a date already passed shows 0.
                                label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Text =
                                    Math.Max(Math.Floor((DateTime.FromFileTime((long)inLicenseDates.DateForTrialVersionRanOut) -
                                                 DateTime.Now).TotalDays),
                                        0).ToString(
                                        CultureInfo.CurrentCulture);
                                label_PropertiesClientStatus_SoftwareActivationExpired.Top = 23;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDays.Top = 51;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Top = 51;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Left =
                                    label_PropertiesClientStatus_SoftwareActivationExpiredDays.Left +
                                    label_PropertiesClientStatus_SoftwareActivationExpiredDays.Width + 4;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDays.Visible = true;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Visible = true;
                            }
                            else
                            {
                                label_PropertiesClientStatus_SoftwareActivationExpired.Top = 30;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDays.Visible = false;
                                label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Visible = false;
                            }
                            break;
                    }

                    flowLayoutPanel_StatusIcons.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shows a screenshot for a client still showing, whether it is selected or under the
        /// selected room or signature.
        /// </summary>
        private void CheckClientStillShowAndShowScreenshot(string inName, Image inScreenshot, bool inOldPackage)
        {
            HDMShare.ClientStrk clientStrk;
            bool clientSelected;
            if (ClientStillShowing(inName, out clientStrk, out clientSelected))
            {
                // A null image clears the picture box and returns.
                if (inScreenshot == null)
                {
                    pictureBox_Screenshot.Image = null;
                    return;
                }

                // Old packages are shown after makeSephia converts the image to sepia, which sets
                // them apart from live images; fresh images are shown as received.
                if (inOldPackage)
                {
                    Bitmap image;
                    makeSephia((Bitmap)inScreenshot, out image);
                    pictureBox_Screenshot.Image = image;
                }
                else
                {
                    pictureBox_Screenshot.Image = inScreenshot;
                }
            }
        }

    }
}
