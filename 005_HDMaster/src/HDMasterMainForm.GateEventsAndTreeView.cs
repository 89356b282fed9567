/*
 * Handles events from the gate connection on the main form and keeps the HDM tree view, list view
 * and license overview in step with the shared Clients, Signatures and Rooms singletons. Each gate
 * handler re-posts itself through BeginInvoke while it is called off the UI thread or before the
 * form is shown, so its work runs on the UI thread only after isShown is set. Package deletions
 * are sorted by namespace to remove clients, rooms, room images, room memberships and client
 * notes, while namespace updates add or refresh license nodes. The tree-view helpers further down
 * marshal with a blocking Invoke instead, and several of them call AddToHDMTreeView to repaint
 * single client nodes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Collections.Generic;
using HDMShare;
using System.Threading;
using System.Drawing;
using System.Web;
using BelreVel;
using Newtonsoft.Json;
using RdtGateLib;

namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Called with a batch of deleted gate packages; each package is matched against the
        /// namespace branches below, and because their conditions exclude one another a package is
        /// handled by at most one branch.
        /// </summary>
        public void OnPackageDeletion(System.Collections.Generic.List<BelreVel.GatePackage> deletedPackages)
        {
            // While isShown is false the call is posted again to the message queue and checked
            // anew, so deletions that arrive during startup are deferred rather than dropped.
            if (this.InvokeRequired || !isShown) {
                // The delegate is built from the method name as a string, so renaming this method
                // without changing the string makes the re-post fail at run time.
                this.BeginInvoke(Delegate.CreateDelegate(typeof(RdtGateLib.GatePackageDelegate), this, "OnPackageDeletion"), deletedPackages);
                return;
            }

            DateTime startTime = DateTime.Now;

            // remove objects for client and signature nodes
            foreach (GatePackage gp in deletedPackages) {
                // Any namespace that has none of the reserved suffixes and is not one of the room
                // or workgroup names is handled as a signature namespace whose package names are
                // client names.
                if (!gp.Namespace.EndsWith("_EXTENDEDDATA") && !gp.Namespace.EndsWith("_CLIENTHISTORY") && !gp.Namespace.EndsWith("_CENTRALSERVER")
                    && gp.Namespace != "ROOM" && gp.Namespace != "ROOMIMAGE" && gp.Namespace != "ROOMCLIENTS" && gp.Namespace != "WORKGROUPCLIENTS") {
                    // Coverage is sampled before anything is removed and sampled again after the
                    // views are updated, so the two results can be compared for this one package.
                    bool wasValidByLicense = HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients);
                    // Package names arrive URL-encoded; the decoded form is the key used for
                    // Clientlist, the tree view, the list view and the license overview.
                    string gpClientname = HttpUtility.UrlDecode(gp.Name);
                    HDMShare.Clients clients = HDMShare.Clients.GetInstance();
                    HDMShare.ClientStrk client;

                    // The client entry is dropped only when its current signature is this
                    // package's namespace; a deletion under any other namespace leaves the client
                    // registered, though the view removals below still run for that namespace.
                    if (clients.Clientlist.ContainsKey(gpClientname) && clients.Clientlist.TryGetValue(gpClientname, out client) && client != null && client.Signature != null && !string.IsNullOrEmpty(client.Signature.Name) && client.Signature.Name == gp.Namespace) {
                        client.Signature.RemoveClient(client.Name);

                        clients.Clientlist.Remove(gpClientname);
                        // The database delete runs only with the HDGUARDos option set and a
                        // database object present; it takes an array, here holding just this
                        // client name.
                        if (mainOptions.HDGUARDos && this._berDatabase != null) {
                            string[] clientnameArray = { client.Name };
                            this._berDatabase.Thread_Client_Delete(clientnameArray);
                        }
                    }

                    // The signature's own client list is cleaned independently of the Clientlist
                    // check above, under a lock on the Signatures singleton, so it is cleared even
                    // when the client was unknown or belonged to another signature.
                    HDMShare.Signatures sigs1 = HDMShare.Signatures.GetInstance();
                    lock (sigs1) {
                        HDMShare.SignatureStrk sigStr1;
                        if (sigs1.Signaturelist.ContainsKey(gp.Namespace) && sigs1.Signaturelist.TryGetValue(gp.Namespace, out sigStr1) && sigStr1 != null) sigStr1.RemoveClient(gpClientname);
                    }

                    // These view removals run for every signature-namespace package, whether or
                    // not a Clientlist entry was found and removed.
                    RemoveFromHDMTreeView(gpClientname, gp.Namespace);
                    RemoveFromListView(gpClientname, gp.Namespace);
                    FormLicenseOverview.RemoveClientFromLicenseOverviewTreeView(gpClientname);

                    var isValidByLicense = HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients);
                    if (!wasValidByLicense && isValidByLicense)
                    {
                        // Client nodes are repainted only on the change from not covered to
                        // covered; a change the other way, or no change, leaves them untouched.
                        this.hdmTreeView1.RekursivRepaintClientNodes(mainOptions.MasterSerialMaxClients);
                    }

                    ValidateRoomClientWarningStatus(gpClientname);
                }

                // A ROOM package name is the URL-encoded room number: "12" gives roomnr 12, while
                // a non-numeric name or a negative one such as "-1" makes Convert.ToUInt32 throw,
                // the catch sets error and the package is skipped.
                if (gp.Namespace == "ROOM") {
                    uint roomnr = 0;
                    var error = false;
                    try {
                        roomnr = Convert.ToUInt32(HttpUtility.UrlDecode(gp.Name));
                    }
                    catch {
                        error = true;
                    }

                    if (!error) {
                        // SendRoomClients is called with the room number before the room is taken
                        // out of Rooms.Roomlist.
                        HDMShare.SharedFunctions.SendRoomClients(roomnr, 1);
                        var rooms = HDMShare.Rooms.GetInstance();

                        if (rooms.Roomlist.ContainsKey(roomnr)) {
                            rooms.Roomlist.Remove(roomnr);

                            if (mainOptions.HDGUARDos && this._berDatabase != null) {
                                string[] roomNumberArray = { roomnr.ToString() };
                                this._berDatabase.Thread_Room_Delete(roomNumberArray);
                            }
                        }

                        // The node removal and warning check run even when the room was not in
                        // Roomlist, so a tree node left without a list entry is still cleared.
                        this.hdmTreeView1.RemoveRoomNode(roomnr);
                        ValidateRoomClientWarningStatus(roomnr);
                    }
                }

                if (gp.Namespace == "ROOMIMAGE") {
                    var rooms = HDMShare.Rooms.GetInstance();
                    uint roomnr = 0;
                    var error = false;

                    try {
                        roomnr = Convert.ToUInt32(HttpUtility.UrlDecode(gp.Name));
                    }
                    catch {
                        error = true;
                    }

                    // Only the stored room picture is removed while the room itself stays;
                    // CheckRoomStillShowingUpdateListViewBackground then runs while the tree view
                    // is locked.
                    if (!error && rooms.RoomPictureList.ContainsKey(roomnr)) {
                        rooms.RoomPictureList.Remove(roomnr);

                        lock (this.hdmTreeView1) CheckRoomStillShowingUpdateListViewBackground(roomnr);
                    }
                }

                if (gp.Namespace == "ROOMCLIENTS") {
                    var cliName = HttpUtility.UrlDecode(gp.Name);
                    var clis = HDMShare.Clients.GetInstance();
                    // Only the client's room membership entry is removed; the client stays in
                    // Clientlist and in the tree.
                    if (clis.ClientInsideRoomList.ContainsKey(cliName)) clis.ClientInsideRoomList.Remove(cliName);

                    ValidateRoomClientWarningStatus(cliName);
                }

                if (gp.Namespace == "WORKGROUPCLIENTS") {
                    var cliName = HttpUtility.UrlDecode(gp.Name);
                    var clis = HDMShare.Clients.GetInstance();
                    // A workgroup client deletion removes the client outright and passes a null
                    // signature to both view removals.
                    if (clis.Clientlist.ContainsKey(cliName)) clis.Clientlist.Remove(cliName);

                    RemoveFromHDMTreeView(cliName, null);
                    RemoveFromListView(cliName, null);
                }

                // Only extended-data packages whose name ends in an underscore plus the kind
                // string for kind 63 are handled; all other _EXTENDEDDATA packages fall through
                // without effect.
                if (gp.Namespace.EndsWith("_EXTENDEDDATA") && gp.Name.EndsWith("_" + PackageKind.GetPackageKindString(63))) {
                    gp.Namespace.Remove(gp.Namespace.IndexOf("_EXTENDEDDATA"));
                    string clientName = HDMShare.SharedFunctions.GetClearedClientname(HttpUtility.UrlDecode(gp.Name), 63);
                    // The client name is stripped of the kind part first, and both calls receive a
                    // default ClientNoteListStrk instead of note data.
                    ValidateClientNoteStatusIcon(clientName, default(ClientNoteListStrk));
                    CheckClientStillShowAndShowClientNotes(clientName, default(ClientNoteListStrk));
                }
            }

            // The elapsed wall-clock time for the whole batch is written to the console.
            Console.WriteLine("Delete of " + deletedPackages.Count + " packages took: " + DateTime.Now.Subtract(startTime).TotalSeconds + " seconds");
        }

        /// <summary>
        /// Refreshes license nodes only for namespaces whose signature is already in the Signatures
        /// singleton; unknown namespaces are skipped silently.
        /// </summary>
        public void OnNamespaceUpdate(System.Collections.Generic.List<string> updatedNamespaces)
        {
            // The list is copied before marshaling, so the posted call works on its own snapshot
            // and later changes to the caller's list do not reach it.
            System.Collections.Generic.List<string> newList = new System.Collections.Generic.List<string>();
            foreach (string st in updatedNamespaces) {
                newList.Add(st);
            }

            if (this.InvokeRequired || !isShown) {
                this.BeginInvoke(Delegate.CreateDelegate(typeof(RdtGateLib.GateNamespaceDelegate), this, "OnNamespaceUpdate"), newList);
                return;
            }

            HDMShare.Signatures mSignatures = HDMShare.Signatures.GetInstance();
            System.Collections.Generic.List<HDMShare.SignatureStrk> newSignatures = new System.Collections.Generic.List<HDMShare.SignatureStrk>();
            // Matching signatures are gathered under the Signatures lock, and the lock is released
            // before the tree and license overview are touched, so none of the UI work here runs
            // while holding it.
            lock (mSignatures) {
                foreach (string inSubscribeNamespace in newList) {
                    HDMShare.SignatureStrk sigStrk;
                    if (mSignatures.Signaturelist.ContainsKey(inSubscribeNamespace) && mSignatures.Signaturelist.TryGetValue(inSubscribeNamespace, out sigStrk)) newSignatures.Add(sigStrk);
                }
            }

            foreach (HDMShare.SignatureStrk ssignatur in newSignatures) {
                HDMTreeView hdmTreeView = this.hdmTreeView1;
                // The tree view object itself is the lock around node changes, as in the other
                // places in this file that modify nodes.
                lock (hdmTreeView) hdmTreeView1.AddOrModifyLicenseNode(ssignatur, mainOptions.MasterSerialMaxClients);
                FormLicenseOverview.AddLicenseToLicenseOverviewTreeView(ssignatur);
            }
        }

        public void OnNamespaceDeletion(System.Collections.Generic.List<string> deletedNamespaces)
        {
            if (this.InvokeRequired || !isShown) {
                this.BeginInvoke(Delegate.CreateDelegate(typeof(RdtGateLib.GateNamespaceDelegate), this, "OnNamespaceDeletion"), deletedNamespaces);
                return;
            }
        }

        /// <summary>
        /// Mirrors local gate states in the plug icon and its tooltip and remote states in the
        /// remote icon and its tooltip; translated texts hold line breaks as the two characters
        /// backslash and n, which are replaced by real newlines.
        /// </summary>
        public void OnConnectionChange(BelreVel.RdtGateConnectionState state)
        {
            if (this.InvokeRequired || !isShown) {
                this.BeginInvoke(Delegate.CreateDelegate(typeof(RdtGateLib.GateConnectionDelegate), this, "OnConnectionChange"), state);
                return;
            }

            GateClient theGateclient = HDMShare.HDMComDll.GetInstance(false).theGateClient;

            switch (state)
            {
                case BelreVel.RdtGateConnectionState.Connecting:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateConnectingText").Replace("\\n", Environment.NewLine));
                    break;
                case BelreVel.RdtGateConnectionState.Connected:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateEstablishedText").Replace("\\n", Environment.NewLine));
                    // Needed namespaces are registered on both Connected and RemoteConnected, so
                    // each kind of connection gets the registration.
                    SharedFunctions.RegisterNeededNamespaces(theGateclient, mainOptions);
                    break;
                case BelreVel.RdtGateConnectionState.Error:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateFailedText").Replace("\\n", Environment.NewLine));
                    break;
                case BelreVel.RdtGateConnectionState.Closed:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateClosedText").Replace("\\n", Environment.NewLine));
                    break;
                // NoSignal is the only state that starts a new connection through
                // ConnectToTheGate; Lost shows the same text but only updates the display.
                case BelreVel.RdtGateConnectionState.NoSignal:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateLostText").Replace("\\n", Environment.NewLine));
                    HDMShare.SharedFunctions.ConnectToTheGate();
                    break;
                case BelreVel.RdtGateConnectionState.Lost:
                    this.pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
                    this.toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Error;
                    this.toolTip_local.SetToolTip((Control) this.pictureBox_local, TranslatedResources.GetString("RDTGateLostText").Replace("\\n", Environment.NewLine));
                    break;
                case BelreVel.RdtGateConnectionState.RemoteConnected:
                    this.pictureBox_remote.Image = MainMenuImageRessources._24x24_Remote;
                    this.toolTip_remote.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    // The %p placeholder becomes host and port from the gate client configuration,
                    // for example RemoteHost "gate" with RemotePort 4000 gives "gate:4000".
                    this.toolTip_remote.SetToolTip((Control) this.pictureBox_remote, TranslatedResources.GetString("RDTGateRemoteEstablished").Replace("\\n", Environment.NewLine).Replace("%p", theGateclient.Config.RemoteHost + ":" + theGateclient.Config.RemotePort.ToString()));

                    // The overlay shown while connecting to the central service is hidden once the
                    // remote side reports connected.
                    if (this.alphaPanel_ConnectingCentralService.Visible) this.alphaPanel_ConnectingCentralService.Visible = false;

                    SharedFunctions.RegisterNeededNamespaces(theGateclient, mainOptions);
                    break;
                case BelreVel.RdtGateConnectionState.RemoteClosed:
                    this.pictureBox_remote.Image = MainMenuImageRessources._24x24_Remote_gray;
                    this.toolTip_remote.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
                    this.toolTip_remote.SetToolTip((Control) this.pictureBox_remote, TranslatedResources.GetString("RDTGateRemoteClosed").Replace("\\n", Environment.NewLine).Replace("%p", theGateclient.Config.RemoteHost + ":" + theGateclient.Config.RemotePort.ToString()));
                    break;
            }

        }
        /// <summary>
        /// Wird von AddOrModifyLicenseNode aus dem Threadpool aufgerufen
        /// </summary>
        /// <param name="inRoomStrk"></param>
        internal void AddRoomToHDMTreeView(HDMShare.RoomStrk inRoomStrk)
        {
            // Unlike the gate handlers, these tree-view helpers first check that the control
            // exists and is not disposed, then marshal with a blocking Invoke, so the calling
            // thread waits until the node change is done.
            if (this.hdmTreeView1 != null && !this.hdmTreeView1.IsDisposed) {                
                if (this.hdmTreeView1.InvokeRequired) {
                    HDMasterMainForm.AddRoomToHDMTreeViewCB method = new HDMasterMainForm.AddRoomToHDMTreeViewCB(AddRoomToHDMTreeView);
                    this.Invoke(method, inRoomStrk);
                }
                else this.hdmTreeView1.AddOrModifyRoomNode(inRoomStrk);
                
            }
        }

        /// <summary>
        /// Wird von AddClientToThisRoom über den Thread aufgerufen
        /// </summary>
        /// <param name="inModifyClient"></param>
        internal void AddToHDMTreeView(HDMShare.ClientStrk inModifyClient)
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {                
                if (hdmTreeView1.InvokeRequired)
                {
                    AddToHDMTreeViewCB d = new AddToHDMTreeViewCB(AddToHDMTreeView);
                    this.Invoke(d, new object[] { inModifyClient });
                }
                else
                {
                   
                    // The node is looked up before AddOrModifyClientNode so that its image key
                    // still shows the earlier state; a client without a node yet counts as not
                    // offline.
                    HDMClientTreeNode modifyNode2 = hdmTreeView1.GetClientNode(inModifyClient.Name);
                    bool wasOfflineBefore = modifyNode2 != null && modifyNode2.ImageKey == "Offline"; //Only used to fall back to getting data from client online
                    var modifyNode = hdmTreeView1.AddOrModifyClientNode(inModifyClient, mainOptions.MasterSerialMaxClients, mainOptions);
                    
                    if (modifyNode != null && modifyNode.IsSelected)
                    {
                        // For a selected node whose client is online, configurable, was offline
                        // before and is below version 9001000, a waiting page is shown and
                        // Timer_GettingDataFromNewClient is started with the node in its Tag;
                        // every other case refreshes the details at once through
                        // treeView1_AfterSelect.
                        bool clientAvail = inModifyClient.Online && ClientAvailableForConfiguration(inModifyClient, true);
                        if (clientAvail && wasOfflineBefore && inModifyClient.Version < 9001000) // INFO: from 9001000 we get all the Client data from the gateway namespace
                        {
                            tabControl1.Visible = false;
                            webBrowser1.Navigate("file:///" + Application.StartupPath + @"\" + mainOptions.GetLanguageSufix() + @"\html\gettingData.html");
                            webBrowser1.Visible = true;
                            Timer_GettingDataFromNewClient.Tag = modifyNode;
                            Timer_GettingDataFromNewClient.Enabled = true;
                        }
                        else
                        {
                            treeView1_AfterSelect(hdmTreeView1, new TreeViewEventArgs(modifyNode));
                        }
                    }
                    
                    // The list view is updated on every UI-thread call, whether or not a node came
                    // back or was selected.
                    AddOrModifyListViewClient(inModifyClient);
                }
            }
        }

        #region REMOVE
        /// <summary>
        /// Wird von OnPackageDeletion aufgerufen
        /// </summary>
        /// <param name="inClientName"></param>
        internal void RemoveFromHDMTreeView(string inClientName, string inClientSignatur)
        {
            // The signature argument may be null, as the workgroup branch of OnPackageDeletion
            // passes it; how such a node is found is left to RemoveClientNode.
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {
                    RemoveFromHDMTreeViewCB d = new RemoveFromHDMTreeViewCB(RemoveFromHDMTreeView);
                    this.Invoke(d, new object[] { inClientName, inClientSignatur });
                }
                else
                {
                    hdmTreeView1.RemoveClientNode(inClientName, inClientSignatur);
                }
            }
        }

        /// <summary>
        /// Wird von ProcessLicenseRegistration aufgerufen, wenn ein Client eine andere Seriennummer angegeben hat, die aber an einen TUNING-Lizenz gebunden ist.
        /// Dann muss die Lizenznode gelöscht und alle Client-Nodes unter dieser Lizenz, die bereits bekannt sind, in die richtige Lizenznode verschoben werden
        /// </summary>
        /// <param name="inSignature"></param>
        internal void RemoveSignatureFromHDMTreeView(HDMShare.SignatureStrk inSignature)
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {
                    RemoveSignatureFromHDMTreeViewCB d = new RemoveSignatureFromHDMTreeViewCB(RemoveSignatureFromHDMTreeView);
                    this.Invoke(d, new object[] { inSignature });
                }
                else
                {
                    hdmTreeView1.RemoveSignatureNode(inSignature);
                }
            }
        }
        #endregion

        /// <summary>
        /// Bringt den Lizenzbaum dazu, sich neu zu zeichnen, da er von TFormV089_Licenseoverview_FormClosing aufgerufen wird.
        /// </summary>
        /// <param name="inSignature"></param>
        internal void ValidateSignatureInsideHDMTreeView(HDMShare.SignatureStrk inSignature, bool inValidateClients)
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {
                    ValidateSignatureInsideHDMTreeViewCB d = new ValidateSignatureInsideHDMTreeViewCB(ValidateSignatureInsideHDMTreeView);
                    this.Invoke(d, new object[] { inSignature, inValidateClients });
                }
                else
                {
                    // Only top-level nodes are scanned, the type test is exact, and the signature
                    // is matched by reference, so a node holding an equal but different
                    // SignatureStrk is not refreshed.
                    foreach (TreeNode t in hdmTreeView1.Nodes)
                    {
                        if (t.GetType() == typeof(HDMSignatureTreeNode) && ((HDMSignatureTreeNode)t).Data == inSignature)
                        {
                            ((HDMSignatureTreeNode)t).SyncSigDataAndLayout(mainOptions.MasterSerialMaxClients);
                            // Collapse(false) also collapses every child node below the signature
                            // node, not only the node itself.
                            if (((HDMSignatureTreeNode)t).IsExpanded) ((HDMSignatureTreeNode)t).Collapse(false);

                            if (inValidateClients)
                            {
                                // Only online clients under this signature are collected, and the
                                // activation form is updated only when at least one exists.
                                List<ClientStrk> clients = new List<ClientStrk>();
                                foreach (TreeNode cxTn in ((HDMSignatureTreeNode)t).Nodes)
                                {
                                    if (cxTn.GetType() == typeof(HDMClientTreeNode))
                                    {
                                        HDMClientTreeNode cT = (HDMClientTreeNode)cxTn;
                                        if (cT.Data.Online) clients.Add(cT.Data);
                                    }
                                }

                                if (clients.Count > 0) FormClientSoftwareActivation.UpdateClientSoftwareActivationForm(clients, mainOptions.MasterSerialMaxClients);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn eine Lizenz per Import eingefügt wird.
        /// </summary>
        internal void ValidateAllLicensesInsideTreeView()
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {
                    ValidateAllLicensesInsideTreeViewCallback d = new ValidateAllLicensesInsideTreeViewCallback(ValidateAllLicensesInsideTreeView);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                    // All license nodes are checked again against MasterSerialMaxClients in a
                    // single call.
                    hdmTreeView1.ValidateLicenseNodes(mainOptions.MasterSerialMaxClients);
                }
            }
        }

        /// <summary>
        /// Wird aus ProcessHDD und ProcessLicenseRegistration aufgerufen, um MD5SignatureOnly-Clients miteinander zu synchronisieren
        /// </summary>
        /// <param name="inClientStrk"></param>
        internal void EnumClientWithSamePasswordAndRepaintThemStrk(HDMShare.ClientStrk inClientStrk)
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {                    
                    EnumClientWithSamePasswordAndRepaintThemStrkCB d = new EnumClientWithSamePasswordAndRepaintThemStrkCB(EnumClientWithSamePasswordAndRepaintThemStrk);
                    this.Invoke(d, new object[] { inClientStrk });                    
                }
                else
                {
                    // The grouping key is chosen by precedence: PasswordSha for clients below
                    // version 9001000, otherwise AdminPassword unless it equals the Base64 of
                    // Passwords.NullByteSha256, otherwise MasterPassword under the same test; if
                    // none qualifies the key stays null and nothing is repainted.
                    string keyGroupPwd = null;
                    if (inClientStrk.Version < 9001000) keyGroupPwd = inClientStrk.PasswordSha;
                    else if (inClientStrk.AdminPassword != Convert.ToBase64String(Passwords.NullByteSha256)) keyGroupPwd = inClientStrk.AdminPassword;
                    else if (inClientStrk.MasterPassword != Convert.ToBase64String(Passwords.NullByteSha256)) keyGroupPwd = inClientStrk.MasterPassword;

                    // The key is already in stored form, so it is passed with inIsEncrypted set to
                    // true and no hashing happens.
                    if (!string.IsNullOrWhiteSpace(keyGroupPwd)) EnumClientWithSamePasswordAndRepaintThem(keyGroupPwd, true);
                }
            }
        }

        /// <summary>
        /// Wird aus ProcessHDD und ProcessLicenseRegistration aufgerufen, um MD5SignatureOnly-Clients miteinander zu synchronisieren
        /// </summary>
        /// <param name="inPassword"></param>
        /// <param name="inIsEncrypted"></param>
        internal void EnumClientWithSamePasswordAndRepaintThem(string inPassword,bool inIsEncrypted)
        {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed)
            {
                if (hdmTreeView1.InvokeRequired)
                {
                    EnumClientWithSamePasswordAndRepaintThemCB d = new EnumClientWithSamePasswordAndRepaintThemCB(EnumClientWithSamePasswordAndRepaintThem);
                    this.Invoke(d, new object[] { inPassword,inIsEncrypted });
                }
                else
                {
                    // A plain password is brought into stored form: written into a fixed 32-byte
                    // buffer by InsertUnicodeStringWithFixedLength, hashed with SHA-256 and
                    // Base64-encoded, which gives a 44-character string to compare with the client
                    // fields.
                    if (!inIsEncrypted)
                    {
                        System.Security.Cryptography.SHA256 sha256 = System.Security.Cryptography.SHA256.Create();
                        byte[] posHash = new byte[32];
                        AllShared.InsertUnicodeStringWithFixedLength(out posHash, inPassword, 32);
                        inPassword = System.Convert.ToBase64String(sha256.ComputeHash(posHash));
                    }
                                        
                    var clients = Clients.GetInstance();
                    // Each client is compared on the field used for its version, PasswordSha below
                    // 9001000, otherwise AdminPassword or MasterPassword, and every match is
                    // repainted through AddToHDMTreeView.
                    foreach (var client in clients.Clientlist.Values)
                    {
                        if(client.Version < 9001000)
                        {
                            if (client.PasswordSha == inPassword)AddToHDMTreeView(client);                            
                        }else
                        {
                            if (client.AdminPassword == inPassword || client.MasterPassword == inPassword) AddToHDMTreeView(client);    
                        }
                        
                    }
                    
                    // VerifyRoomClientsPosition runs once after the loop, even when no client
                    // matched.
                    VerifyRoomClientsPosition();
                }
            }
        }
        /// <summary>
        /// Deselektiert, falls irgendwo im Nirvana geclickt wurde, den eben selektierten Eintrag im Baum
        /// </summary>
        /// <param name="sender">Jedes Objekt mit neu ins Control geclicktem Punkt</param>
        /// <param name="e"></param>
        private void hdmTreeView1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Acts only on a click into empty tree space while a node is selected; the selection
            // is cleared and the detail tabs, panels and browser view are disabled or hidden.
            if (sender.Equals(hdmTreeView1) && hdmTreeView1.SelectedNode != null && hdmTreeView1.GetNodeAt(e.X, e.Y) == null)
            {
                hdmTreeView1.SelectedNode = null;
                DisableToolStripButtons();
                DisablePanelEntries();
                DisableOptionsTabEntries();
                DisableUpdatePeriodsTabEntries();
                DisableUpdatePeriodsTabEntriesHdg8();
                RemoveHDDLayout();
                DisableExtInfoTabEntries();

                tabControl1.Visible = false;
                webBrowser1.Visible = false;
            }
        }

        /// <summary>
        /// Returns true with the node only for client, signature or room nodes, compared by exact
        /// type; any other selection, or none, gives null and false.
        /// </summary>
        private bool GetSelectedTreeViewNode(out TreeNode outTreeNode)
        {
            TreeNode selectedNode = null;
            if (hdmTreeView1.SelectedNode != null)
            {
                Type nType = hdmTreeView1.SelectedNode.GetType();
                if (nType == typeof(HDMClientTreeNode) || nType == typeof(HDMSignatureTreeNode) || nType == typeof(HDMRoomTreeNode))
                {
                    selectedNode = hdmTreeView1.SelectedNode;
                }
            }
            outTreeNode = selectedNode;
            return selectedNode != null;
        }
        /// <summary>
        /// Damit kriegt auch der rechte Mausklick einen Select (weil der TreeView den in Common_OpenContextMenu sagt er)
        /// </summary>
        /// <param name="inSender"></param>
        /// <param name="inE"></param>
        private void treeView1_NodeMouseClick(object inSender, TreeNodeMouseClickEventArgs inE)
        {
            // A right click moves the selection to the clicked node, so a context menu opened
            // afterwards acts on that node rather than on the one selected before.
            if (inE.Button == MouseButtons.Right) inE.Node.TreeView.SelectedNode = inE.Node;
        }
    }
}
