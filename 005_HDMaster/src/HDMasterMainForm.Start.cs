using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;
using BelreVel;
using HDMaster.Properties;
using HDMShare;
using RdtGateLib;

namespace HDMaster
{
    /// <summary>
    /// Start and lifecycle of the main window, the dispatcher of the gate's packages and the client
    /// list view on the right.
    /// </summary>
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Options.Authenticate accepts a time stamp encrypted with this key (a placeholder where the
        /// secret key was removed; Options uses the same).
        /// </summary>
        private const string OptionsAuthenticationKey = "AUTHENTICATION_KEY";

        /// <summary>
        /// True until the first batch that carried room memberships has been shown.
        /// </summary>
        private bool FirstTimeRoomClient = true;

        /// <summary>
        /// Width of the name column in the details view; the list view gives the column the whole
        /// width while it shows the plain list.
        /// </summary>
        internal int ListView1Column0Width { get; set; }

        public HDMasterMainForm()
        {
            instance = this;

            // The options refuse to load without a time stamp that is still valid (now + 2 s).
            mainOptions = new Options();
            mainOptions.Authenticate(SharedFunctions.CryptString(Convert.ToString(DateTime.Now.Ticks + 20000000), OptionsAuthenticationKey));
            mainOptions.LoadOptions();

            lvwColumnSorter = new ListViewColumnSorter();
            InitializeComponent();
            listView1.ListViewItemSorter = lvwColumnSorter;
            listView1.StateImageList = imageList_TreeViewState;
            ListView1Column0Width = listView1.Columns[0].Width;

            RDPPopupEntryListInstance = new ClassRDPPopupHelper(mainOptions);
            // the IP exclusion lists show their values in ten fixed rows each
            for (int i = 0; i < 10; i++)
            {
                listView_LockInternetExclusion_IPv4.Items.Add(string.Empty);
                listView_LockInternetExclusion_IPv6.Items.Add(string.Empty);
            }
            tabControl1.ControlAdded += tabControl1_PagesChanged;
            tabControl1.ControlRemoved += tabControl1_PagesChanged;
        }

        /// <summary>
        /// Mono's tab control leaves the pages as they were when the selected page is removed or a page is
        /// inserted before it (its TabPage.Visible setter does nothing): afterwards only the selected page shows.
        /// </summary>
        private void tabControl1_PagesChanged(object sender, ControlEventArgs e)
        {
            System.Reflection.MethodInfo setVisible = typeof(TabPage).GetMethod("SetVisible", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            if (setVisible != null && IsHandleCreated)
                BeginInvoke(new Action(() => { foreach (TabPage page in tabControl1.TabPages) setVisible.Invoke(page, new object[] { page == tabControl1.SelectedTab }); }));
        }

        #region lifecycle

        private void Form1_Load(object sender, EventArgs e)
        {
            string masterPassword = mainOptions.GetPassword();
            if (!string.IsNullOrEmpty(masterPassword))
            {
                using (var passwordForm = new HDGUARDmasterPasswordRequestForm(mainOptions.GetLanguageSufix()))
                {
                    if (passwordForm.ShowDialog() != DialogResult.OK || passwordForm.EnteredPassword != masterPassword)
                    {
                        Close();
                        return;
                    }
                }
            }

            WorkThroughOptions();

            // The banner that tells about the missing master licence shows after the timer's delay.
            if (string.IsNullOrWhiteSpace(mainOptions.GetLicense()))
                Timer_StartMaster.Start();

            Signatures signatures = Signatures.GetInstance();
            lock (signatures)
                signatures.LoadSignatures();

            FormActionQueueHandling.ShowMainFormErrorMsg += handler_ShowMainFormErrorMsg;
            FormActionQueueHandling.ShowMainFormErrorStatusStrip += handler_ShowMainFormErrorStatusStrip;

            StartMiriLia();

            GateClient gateClient = HDMComDll.GetInstance(false).theGateClient;
            gateClient.UpdatePackageCallback = OnPackageUpdate;
            gateClient.DeletePackageCallback = OnPackageDeletion;
            gateClient.UpdateNamespaceCallback = OnNamespaceUpdate;
            gateClient.DeleteNamespaceCallback = OnNamespaceDeletion;
            gateClient.ConnectionCallback = OnConnectionChange;
            SharedFunctions.RegisterNeededNamespaces(gateClient, mainOptions);
            SharedFunctions.ConnectToTheGate();

            ThreadActionWorkerInstance = new Thread_ActionWorker();
            ThreadValidateLicenseInstance = new Thread_ValidateLicenses(mainOptions);
            validatecentralserviceclass = new ClassValidateCentralServiceUpdateFiles(mainOptions, CentralServiceValidationProgress);
            if (mainOptions.CheckAutomaticallyForUpdates)
                new ClassCheckForOnlineUpdate(mainOptions, ShowNewVersionUpdateHint);

            // Nothing is selected yet: the same empty panes as after a click beside the nodes.
            hdmTreeView1_BeforeShowStateChange(hdmTreeView1, EventArgs.Empty);
            switch (hdmTreeView1.Showstate)
            {
                case TreeViewType.Room:
                    ToolStripMenuItem_Rooms_Click(ToolStripMenuItem_Rooms, EventArgs.Empty);
                    break;
                default:
                    ToolStripMenuItem_License_Click(ToolStripMenuItem_License, EventArgs.Empty);
                    break;
            }

        }

        private void HDMasterMainForm_Shown(object sender, EventArgs e)
        {
            // The gate callbacks queued themselves until now.
            isShown = true;
            Timer_Splash.Start();
        }

        /// <summary>
        /// The window stays on top only while it starts.
        /// </summary>
        private void SplashTimer_Tick(object sender, EventArgs e)
        {
            Timer_Splash.Stop();
            TopMost = false;
            SplashScreenEvent.Set();
        }

        private void HDMasterMainForm_Activated(object sender, EventArgs e)
        {
            // Back from another window, the keys go to the tree again.
            if (isShown && ActiveControl == null)
                hdmTreeView1.Focus();
        }

        private void HDMasterMainForm_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    hDGUARDmasterHelpToolStripMenuItem_Click(sender, e);
                    e.Handled = true;
                    break;
                case Keys.F5:
                    if (hdmTreeView1.Showstate == TreeViewType.Room)
                        ToolStripMenuItem_Rooms_Click(ToolStripMenuItem_Rooms, EventArgs.Empty);
                    else
                        ToolStripMenuItem_License_Click(ToolStripMenuItem_License, EventArgs.Empty);
                    e.Handled = true;
                    break;
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            isClosing = true;
            // A window refused at the password prompt was never shown and saves nothing.
            if (isShown)
                FillOptions();

            MasterShutdownEvent.Set();

            GateClient gateClient = HDMComDll.GetInstance(false).theGateClient;
            gateClient.UpdatePackageCallback = null;
            gateClient.DeletePackageCallback = null;
            gateClient.UpdateNamespaceCallback = null;
            gateClient.DeleteNamespaceCallback = null;
            gateClient.ConnectionCallback = null;
            gateClient.disconnect();

            if (FormClientUpdateReport.reportServer.Active())
                FormClientUpdateReport.reportServer.Stop();
            if (_berDatabase != null)
                _berDatabase.Thread_Close();
        }

        /// <summary>
        /// Places the room's icons after the view has switched to thumbnails.
        /// </summary>
        private void ListViewTimer_Tick(object sender, EventArgs e)
        {
            Timer_ListView.Enabled = false;
            VerifyRoomClientsPosition();
        }

        /// <summary>
        /// An action error of the action queue is shown when its client is on screen; otherwise it
        /// stays in the queue and the status strip points to it.
        /// </summary>
        private void handler_ShowMainFormErrorMsg(object sender, string inName, string inErrorText, ref bool outIsStillShowing)
        {
            outIsStillShowing = ClientStillShowing(inName, out bool _);
            if (outIsStillShowing)
                MessageBox.Show(this, inName + ": " + inErrorText, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        private void handler_ShowMainFormErrorStatusStrip(object sender, bool inShow)
        {
            toolStripStatusLabel2.Visible = inShow;
        }

        /// <summary>
        /// With the HDGUARDos add-on licensed, the MiriLia database follows the rooms and clients.
        /// </summary>
        internal void StartMiriLia()
        {
            if (!mainOptions.HDGUARDos || _berDatabase != null)
                return;
            _berDatabase = new MiriLia.Database();
            _berDatabase.Thread_Load();
            _berProxy = new MiriLia.Proxy();
            _berProxy.Init(Application.StartupPath, SyncMiriLiaDatabase, () => InvokeRequired, (method, args) => BeginInvoke(method, args));
        }

        private void SyncMiriLiaDatabase()
        {
            _berDatabase.Thread_Room();
            _berDatabase.Thread_Client();
        }

        internal string MasterCaptionString()
        {
            return "HDGUARD.master " + mainOptions.FormatedVersion + " - " + mainOptions.MasterSignature;
        }

        private string GenerateBugReportString()
        {
            return GenerateWebsiteString("bugreport");
        }

        private string GenerateFeedbackString()
        {
            return GenerateWebsiteString("feedback");
        }

        /// <summary>
        /// Page of the vendor's website, told the product version, signature and language.
        /// </summary>
        private string GenerateWebsiteString(string inPage)
        {
            return TranslatedResources.GetString("ISTWebsite").TrimEnd('/') + "/" + inPage
                + "?product=HDGUARDmaster&version=" + HttpUtility.UrlEncode(mainOptions.FormatedVersion)
                + "&signature=" + HttpUtility.UrlEncode(mainOptions.MasterSignature)
                + "&language=" + HttpUtility.UrlEncode(mainOptions.Language);
        }

        #endregion

        #region package dispatcher

        /// <summary>
        /// The gate's update callback; runs on the gate client's thread.
        /// </summary>
        public void OnPackageUpdate(List<GatePackage> updatedPackages)
        {
            if (updatedPackages == null || updatedPackages.Count == 0)
                return;
            bool firstPackages = HDMComDll.GetInstance(false).theGateClient.duringInit;
            BeginInvoke(new GatePackageWorkDelegate(OnPackageUpdateWork), updatedPackages, firstPackages);
        }

        /// <summary>
        /// Routes each package by its namespace: client data under a licence signature, the
        /// clients' answers (_EXTENDEDDATA), their history, rooms, room pictures and room members.
        /// inFirstPackages marks the packages the gate sends right after connecting.
        /// </summary>
        public void OnPackageUpdateWork(List<GatePackage> updatedPackages, bool inFirstPackages = false)
        {
            if (isClosing)
                return;
            if (InvokeRequired || !isShown)
            {
                BeginInvoke(new GatePackageWorkDelegate(OnPackageUpdateWork), updatedPackages, inFirstPackages);
                return;
            }

            bool roomClientPackageWasInside = false;
            foreach (GatePackage package in updatedPackages)
            {
                if (package == null || package.Version < 1 || package.Data == null || package.Data.Length == 0 || string.IsNullOrEmpty(package.Namespace))
                    continue;

                string ns = package.Namespace;
                if (ns.EndsWith("_EXTENDEDDATA"))
                    OnPackageUpdateWork_ExtendedDataPackage(package, updatedPackages, inFirstPackages);
                else if (ns.EndsWith("_CLIENTHISTORY"))
                    OnPackageUpdateWork_ClientHistoryPackage(package, updatedPackages, inFirstPackages);
                else if (ns == "ROOM")
                    OnPackageUpdateWork_RoomPackage(package);
                else if (ns == "ROOMIMAGE")
                    OnPackageUpdateWork_RoomImagePackage(package);
                else if (ns == "ROOMCLIENTS")
                    OnPackageUpdateWork_RoomClientsPackage(package, ref roomClientPackageWasInside);
                else if (ns != "WORKGROUPCLIENTS" && !ns.EndsWith("_CENTRALSERVER"))
                    OnPackageUpdateWork_ClientPackage(package, inFirstPackages);
            }

            if (FirstTimeRoomClient && roomClientPackageWasInside)
            {
                FirstTimeRoomClient = false;
                VerifyRoomClientsPosition();
            }

            if (_berProxy != null)
                _berProxy.OnPackageUpdateWork_Main(updatedPackages, inFirstPackages);
        }

        /// <summary>
        /// A client's own package in the namespace of its licence signature.
        /// </summary>
        private void OnPackageUpdateWork_ClientPackage(GatePackage inPackage, bool inFirstPackages)
        {
            tClientDataDefault clientData = SharedFunctions.ConvertClientDataToClientDataDefault(inPackage.Data);

            // A package whose owner is gone shows the client offline; the gate marks it so (also one
            // it kept from before).
            if (!inPackage.isOnline)
                clientData.Online = 0;

            string clientName = Encoding.Default.GetString(clientData.Name, 0, clientData.NameLen).TrimEnd('\0').ToUpper();
            string signatureName = Encoding.Default.GetString(clientData.Signature, 0, clientData.SignatureLen).TrimEnd('\0');
            if (clientName.Length == 0 || string.IsNullOrWhiteSpace(signatureName))
                return;

            bool newSignature = false;
            SignatureStrk signature;
            Signatures signatures = Signatures.GetInstance();
            lock (signatures)
            {
                if (!signatures.Signaturelist.TryGetValue(signatureName, out signature) || signature == null)
                {
                    newSignature = true;
                    signature = signatures.AddOrModifyLicense(signatureName);
                }
            }
            if (signature == null)
                return;
            if (newSignature)
            {
                HDMComDll.GetInstance(false).theGateClient.setNamespace(signatureName + "_EXTENDEDDATA");
                lock (hdmTreeView1)
                    hdmTreeView1.AddOrModifyLicenseNode(signature, mainOptions.MasterSerialMaxClients);
                FormLicenseOverview.AddLicenseToLicenseOverviewTreeView(signature);
            }

            bool wasValidByLicense = SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients);
            Clients clients = Clients.GetInstance();
            ClientStrk client;
            if (clients.Clientlist.TryGetValue(clientName, out client) && client != null)
            {
                if (client.Signature != null && client.Signature.Name != signatureName)
                {
                    // One client under two signatures: the newer package wins, the older one's
                    // packages are deleted.
                    if (client.Timestamp >= inPackage.TimeStamp)
                    {
                        SharedFunctions.DeleteAllClientPackages(clientName, signatureName);
                        return;
                    }
                    client.Signature.RemoveClient(clientName);
                    SharedFunctions.DeleteAllClientPackages(client);
                }
                client.ConvertFromtClientData(clientData, signature, inPackage.TimeStamp, inPackage.isOnline);
            }
            else
            {
                client = new ClientStrk();
                client.ConvertFromtClientData(clientData, signature, inPackage.TimeStamp, inPackage.isOnline);
                clients.Clientlist[client.Name] = client;
            }

            AddToHDMTreeView(client);
            FormStatistics.AddClientDataToStatisticsForm(client, mainOptions);
            if (!wasValidByLicense && SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
                hdmTreeView1.RekursivRepaintClientNodes(mainOptions.MasterSerialMaxClients);
            ValidateRoomClientWarningStatus(client.Name);
        }

        private void OnPackageUpdateWork_RoomPackage(GatePackage inPackage)
        {
            var received = new RoomStrk(inPackage.Data);
            Rooms rooms = Rooms.GetInstance();
            rooms.AddOrModifyRoom(received);
            // AddOrModifyRoom keeps an already known room object and copies the new values into it.
            rooms.Roomlist.TryGetValue(received.ID, out RoomStrk room);
            if (room == null)
                return;
            lock (hdmTreeView1)
            {
                AddRoomToHDMTreeView(room);
                AddOrModifyListViewRoom(room);
            }
            ValidateRoomClientWarningStatus(room.ID);
        }

        private void OnPackageUpdateWork_RoomImagePackage(GatePackage inPackage)
        {
            uint roomID;
            if (!uint.TryParse(HttpUtility.UrlDecode(inPackage.Name), out roomID))
                return;
            Bitmap picture;
            try
            {
                picture = new Bitmap(new MemoryStream(inPackage.Data));
            }
            catch (ArgumentException)
            {
                return;
            }
            Rooms.GetInstance().RoomPictureList[roomID] = picture;
            lock (hdmTreeView1)
                CheckRoomStillShowingUpdateListViewBackground(roomID);
        }

        #endregion

        #region client list view

        /// <summary>
        /// Fills the list with the clients of a licence signature.
        /// </summary>
        private void ShowSignatureClients(SignatureStrk inSignature)
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            listView1.Tag = inSignature;
            foreach (ClientStrk client in new List<ClientStrk>(Clients.GetInstance().Clientlist.Values))
                AddOrModifyListViewClient(client);
            listView1.EndUpdate();
        }

        /// <summary>
        /// Fills the list with the rooms inside a room and the clients placed in it.
        /// </summary>
        private void ShowRoomClients(RoomStrk inRoom)
        {
            listView1.BeginUpdate();
            listView1.Items.Clear();
            listView1.Tag = inRoom;
            foreach (RoomStrk room in new List<RoomStrk>(Rooms.GetInstance().Roomlist.Values))
                AddOrModifyListViewRoom(room);
            foreach (ClientStrk client in new List<ClientStrk>(Clients.GetInstance().Clientlist.Values))
                AddOrModifyListViewClient(client);
            listView1.EndUpdate();
            CheckRoomStillShowingUpdateListViewBackground(inRoom.ID);
            VerifyRoomClientsPosition();
        }

        /// <summary>
        /// Room of a client; a client placed nowhere is in the default room.
        /// </summary>
        private static uint GetClientRoomID(string inClientName)
        {
            ClientRoomStrk clientRoom;
            if (Clients.GetInstance().ClientInsideRoomList.TryGetValue(inClientName, out clientRoom) && clientRoom != null)
                return clientRoom.RoomID;
            return Rooms.GetInstance().DefaultRoom.ID;
        }

        /// <summary>
        /// Adds, refreshes or removes a client's row, depending on whether the client belongs to the
        /// signature or room the list shows. In a room, as in the room tree, only licensed clients
        /// covered by the master licence appear.
        /// </summary>
        internal void AddOrModifyListViewClient(ClientStrk inClientStrk)
        {
            if (listView1.InvokeRequired)
            {
                Invoke(new AddToHDMTreeViewCB(AddOrModifyListViewClient), inClientStrk);
                return;
            }
            if (inClientStrk == null || string.IsNullOrEmpty(inClientStrk.Name))
                return;

            bool belongs = false;
            if (listView1.Tag is SignatureStrk signature)
                belongs = inClientStrk.Signature != null && inClientStrk.Signature.Name == signature.Name;
            else if (listView1.Tag is RoomStrk room)
                belongs = GetClientRoomID(inClientStrk.Name) == room.ID
                          && SharedFunctions.ClientIsLicensed(inClientStrk, true)
                          && SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients);

            ListViewItem found = listView1.Items[inClientStrk.Name];
            if (!belongs)
            {
                if (found != null)
                    listView1.Items.Remove(found);
                ShowListViewDefaultBackground();
                return;
            }

            var item = found as HDMClientListViewItem;
            if (item == null)
            {
                if (found != null)
                    listView1.Items.Remove(found);
                item = new HDMClientListViewItem(inClientStrk.Name) { Name = inClientStrk.Name };
                for (int i = 1; i < listView1.Columns.Count; i++)
                    item.SubItems.Add(string.Empty);
                item.Data = inClientStrk;
                SetListViewClientItem(item);
                listView1.Items.Add(item);
            }
            else
            {
                item.Data = inClientStrk;
                SetListViewClientItem(item);
            }
            ShowListViewDefaultBackground();
        }

        private void SetListViewClientItem(HDMClientListViewItem inItem)
        {
            ClientStrk client = inItem.Data;
            string status = SharedFunctions.GetListViewClientStatusText(client, false, mainOptions.MasterSerialMaxClients);
            inItem.ImageKey = SharedFunctions.GetImageKey(client, true, mainOptions.MasterSerialMaxClients, false);
            string stateKey = SharedFunctions.GetStateImageKey(client, mainOptions);
            inItem.StateImageIndex = string.IsNullOrEmpty(stateKey) ? -1 : imageList_TreeViewState.Images.IndexOfKey(stateKey);
            inItem.ToolTipText = client.Name + Environment.NewLine + status;
            inItem.SubItems[1].Text = status;
            inItem.SubItems[2].Text = client.Signature != null ? client.Signature.formatedName : string.Empty;
            inItem.SubItems[3].Text = client.formatedIP;
            inItem.SubItems[4].Text = client.formatedMAC;
            inItem.SubItems[5].Text = client.formatedVersion;
        }

        /// <summary>
        /// A room's row in the list of its parent room.
        /// </summary>
        private void AddOrModifyListViewRoom(RoomStrk inRoomStrk)
        {
            if (listView1.InvokeRequired)
            {
                Invoke(new AddOrModifyListViewRoomCB(AddOrModifyListViewRoom), inRoomStrk);
                return;
            }
            string key = inRoomStrk.ID.ToString();
            var item = listView1.Items[key] as HDMRoomListViewItem;
            bool belongs = listView1.Tag is RoomStrk parent && inRoomStrk.ParentRoom != null && inRoomStrk.ParentRoom.ID == parent.ID;
            if (!belongs)
            {
                if (item != null)
                    listView1.Items.Remove(item);
                return;
            }
            if (item == null)
            {
                item = new HDMRoomListViewItem(inRoomStrk.ShowName) { Name = key, ImageKey = "Room" };
                for (int i = 1; i < listView1.Columns.Count; i++)
                    item.SubItems.Add(string.Empty);
                listView1.Items.Add(item);
            }
            item.Data = inRoomStrk;
            item.Text = inRoomStrk.ShowName;
            item.SubItems[1].Text = inRoomStrk.ClientcountAsString;
            item.ToolTipText = inRoomStrk.ShowName;
        }

        internal void RemoveFromListView(string inClientName, string inSignatureName)
        {
            if (listView1.InvokeRequired)
            {
                Invoke(new RemoveFromListViewCB(RemoveFromListView), inClientName, inSignatureName);
                return;
            }
            var item = listView1.Items[inClientName] as HDMClientListViewItem;
            if (item != null && (inSignatureName == null || (item.Data != null && item.Data.Signature != null && item.Data.Signature.Name == inSignatureName)))
                listView1.Items.Remove(item);
            ShowListViewDefaultBackground();
        }

        /// <summary>
        /// In the thumbnail view of a room every icon stands where it was placed.
        /// </summary>
        internal void VerifyRoomClientsPosition()
        {
            if (listView1.InvokeRequired)
            {
                Invoke(new VerifyRoomClientsPositionCB(VerifyRoomClientsPosition));
                return;
            }
            if (!(listView1.Tag is RoomStrk) || listView1.View != View.LargeIcon)
                return;

            Clients clients = Clients.GetInstance();
            foreach (ListViewItem item in listView1.Items)
            {
                Point position = Point.Empty;
                if (item is HDMRoomListViewItem roomItem && roomItem.Data != null)
                    position = roomItem.Data.PosAtParent;
                else if (item is HDMClientListViewItem && clients.ClientInsideRoomList.TryGetValue(item.Name, out ClientRoomStrk clientRoom) && clientRoom != null)
                    position = clientRoom.PosInsideRoom;
                if (!position.IsEmpty && item.Position != position)
                    item.Position = position;
            }
        }

        /// <summary>
        /// An empty list shows the default picture; a room's own picture stays.
        /// </summary>
        private void ShowListViewDefaultBackground()
        {
            if (listView1.Tag is RoomStrk room && listView1.View == View.Details && Rooms.GetInstance().RoomPictureList.ContainsKey(room.ID))
                return;
            if (listView1.Items.Count == 0)
            {
                if (listView1.BackgroundImage == null)
                    listView1.BackgroundImage = Resources._640x480_ListviewBackground;
            }
            else if (listView1.BackgroundImage != null)
                listView1.BackgroundImage = null;
        }

        /// <summary>
        /// Redraws the icons and update marks of all clients in the list (after the options changed).
        /// </summary>
        internal void ListViewRekursivRepaintClientStateIcons()
        {
            foreach (ListViewItem item in listView1.Items)
            {
                if (item is HDMClientListViewItem clientItem && clientItem.Data != null)
                    SetListViewClientItem(clientItem);
            }
        }

        #endregion
    }
}
