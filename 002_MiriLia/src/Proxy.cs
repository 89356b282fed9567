/*
 * Connects a form-based UI to the shared gate client and keeps the Clients, Signatures and Rooms
 * singletons in step with the packages the gate client reports. Init stores the application path,
 * loads options and keeps three delegates that the form supplies. Init_Proxy then registers the
 * update and deletion callbacks and connects, so Init must run first because those callbacks call
 * the delegates. Updates and deletions are marshalled through the form's BeginInvoke delegate and
 * dispatched by package namespace. Static helpers build room and client packages and put them on
 * the gate client.
 */
using MiriLia.RESOURCE;
using HDMShare;
using BelreVel;
using RdtGateLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;

namespace MiriLia {
    public class Proxy {
        /// <summary>
        /// Filled by Init through Get_Options. OnPackageDeletion reads MasterSerialMaxClients from
        /// it.
        /// </summary>
        private Options mainOptions;

        public Options MainOptions {
            get => mainOptions;
            set => mainOptions = value;
        }

        /// <summary>
        /// This is readonly and false, so the condition in OnPackageUpdate always sends updates
        /// through delegate_Form_BeginInvoke.
        /// </summary>
        private readonly bool isShown = false;
        /// <summary>
        /// These three delegates are the only way this class touches the form. Gate callbacks call
        /// them directly, so they must be set by Init before Init_Proxy connects.
        /// </summary>
        private Delegate_Form_Refresh delegate_Form_Refresh;
        private Delegate_Form_InvokeRequired delegate_Form_InvokeRequired;
        private Delegate_Form_BeginInvoke delegate_Form_BeginInvoke;
        /// <summary>
        /// Makes Init_Proxy's loading, callback registration and connect happen at most once per
        /// Proxy instance.
        /// </summary>
        private bool runFirstTime = true;
        internal bool FirstTimeClient = true;
        internal bool FirstTimeRoomClient = true;
        internal bool FirstTimeRooms = true;
        internal bool FirstTimeWorkgroups = true;
        /// <summary>
        /// Holds at most one package, the latest client package handled by
        /// OnPackageUpdateWork_Client.
        /// </summary>
        private readonly List<GatePackage> _list_Package = new List<GatePackage>();

        public Proxy() {
        }

        public void Init(string pathHDGmaster,
            Delegate_Form_Refresh delegate_Form_Refresh,
            Delegate_Form_InvokeRequired delegate_Form_InvokeRequired,
            Delegate_Form_BeginInvoke delegate_Form_BeginInvoke
            ) {
            // Both Init and Check_Lizenz_HDGos set this shared path before calling Get_Options.
            AllShared.HDGUARDmaster.PathApplication = pathHDGmaster;
            mainOptions = Get_Options();
            this.delegate_Form_Refresh = delegate_Form_Refresh;
            this.delegate_Form_InvokeRequired = delegate_Form_InvokeRequired;
            this.delegate_Form_BeginInvoke = delegate_Form_BeginInvoke;
        }

        /// <summary>
        /// Loads a separate Options object and returns its HDGUARDos flag. It does not replace
        /// mainOptions.
        /// </summary>
        public bool Check_Lizenz_HDGos(string pathHDGmaster) {
            AllShared.HDGUARDmaster.PathApplication = pathHDGmaster;
            Options options = Get_Options();
            if (!options.HDGUARDos) return false;
            return true;
        }

        private Options Get_Options() {
            var options = new Options();
            // The key encrypts the decimal text of the current tick count plus 20000000 with a
            // resource string, so each call produces a different key.
            string key = SharedFunctions.CryptString(Convert.ToString(DateTime.Now.Ticks + 20000000),
                Resource_Proxy.String01_Crypt);
            options.Authenticate(key);
            options.LoadOptions();
            return options;
        }

        public void Init_Proxy() {
            if (runFirstTime) {
                runFirstTime = false;
                var signatures = Signatures.GetInstance();
                // The Signatures singleton is locked while loading, as it is in the client and
                // deletion handlers that read or change its list.
                lock (signatures) {
                    signatures.LoadSignatures();
                }

                var hdmComDll = HDMComDll.GetInstance(_isShown: false);
                // The callbacks are assigned before the namespaces are registered and the
                // connection is opened, so the first packages reach these handlers.
                hdmComDll.theGateClient.UpdatePackageCallback =
                    OnPackageUpdate;
                hdmComDll.theGateClient.DeletePackageCallback =
                    OnPackageDeletion;
                SharedFunctions.RegisterNeededNamespaces(hdmComDll.theGateClient);
                SharedFunctions.ConnectToTheGate();
            }
        }

        /// <summary>
        /// Null or empty lists are ignored. The gate client's duringInit flag is read now and
        /// passed on as inFirstPackages.
        /// </summary>
        public void OnPackageUpdate(List<GatePackage> updatedPackages) {
            if (updatedPackages != null && updatedPackages.Count > 0) {
                if (delegate_Form_InvokeRequired() || !isShown)
                    delegate_Form_BeginInvoke(
                        new GatePackageWorkDelegate(OnPackageUpdateWork_Main),
                        updatedPackages,
                        HDMComDll.GetInstance(_isShown: false).theGateClient.duringInit);
                else
                    OnPackageUpdateWork_Main(updatedPackages,
                        HDMComDll.GetInstance(_isShown: false).theGateClient.duringInit);
            }
        }

        /// <summary>
        /// This signature matches OnPackageUpdateWork_Main so BeginInvoke can pass the list and the
        /// flag as its two arguments.
        /// </summary>
        public delegate void GatePackageWorkDelegate(List<GatePackage> updatedPackage,
            bool inFirstPackages);

        /// <summary>
        /// Each package goes to at most one handler, depending on its namespace, and the form is
        /// refreshed after each handled package. Packages with no data or a version below 1 are
        /// skipped.
        /// </summary>
        public void OnPackageUpdateWork_Main(List<GatePackage> updatedPackages, bool inFirstPackages) {
            GateClient thisGateClient = HDMComDll.GetInstance(_isShown: false).theGateClient;
            foreach (GatePackage Package in updatedPackages) {
                if (Package.Version < 1) continue;

                if (Package == null) continue;

                if (Package.Data == null || Package.Data.Length == 0) continue;

                // Any namespace that is not an extended-data, client-history, room, room-image,
                // room-clients or workgroup-clients namespace is treated as a client package.
                // CreateClient uses the signature as the namespace.
                if (Package.Namespace.IndexOf("_EXTENDEDDATA") == -1
                    && Package.Namespace.IndexOf("_CLIENTHISTORY") == -1
                    && Package.Namespace != Resource_Proxy.Namespace01_ROOM
                    && Package.Namespace != "ROOMIMAGE"
                    && Package.Namespace != "ROOMCLIENTS"
                    && Package.Namespace != "WORKGROUPCLIENTS") {
                    // The duringInit snapshot and the gate client are passed through so the
                    // handler need not look them up again.
                    OnPackageUpdateWork_Client(Package, inFirstPackages, thisGateClient);
                    delegate_Form_Refresh();
                }

                if (Package.Namespace == Resource_Proxy.Namespace01_ROOM) {
                    OnPackageUpdateWork_Room(Package);
                    delegate_Form_Refresh();
                }

                // ROOMIMAGE and WORKGROUPCLIENTS packages match none of these branches and are
                // dropped.
                if (Package.Namespace == "ROOMCLIENTS") {
                    OnPackageUpdateWork_RoomClient(Package);
                    delegate_Form_Refresh();
                }
            }
        }

        // Clients
        private void OnPackageUpdateWork_Client(GatePackage Package, bool inFirstPackages, GateClient thisGateClient) {
            // Only the latest client package is kept in _list_Package, even one rejected below.
            _list_Package.Clear();
            _list_Package.Add(Package);
            tClientDataDefault tClientData = SharedFunctions.ConvertClientDataToClientDataDefault(Package.Data);
            if (Package.Data == null || Package.Data.Length == 0)
                return;

            // A local package that arrives during the initial load is recorded as offline.
            if (inFirstPackages && Package.isLocal)
                tClientData.Online = 0;

            // A package the gate reports as offline overrides any online value in its data.
            if (!Package.isOnline && tClientData.Online != 0)
                tClientData.Online = 0;

            // The name is decoded with the system default encoding, cut at its stored length,
            // stripped of trailing NULs and uppercased. CreateClient also uppercases names.
            string thisClientName =
                System.Text.Encoding.Default.GetString(tClientData.Name, 0, tClientData.NameLen).TrimEnd('\0')
                    .ToUpper();
            string thisSignature = System.Text.Encoding.Default.GetString(tClientData.Signature, 0, tClientData.SignatureLen)
                .TrimEnd('\0');
            // Clients with an empty, blank or NUL signature are not recorded.
            if (thisSignature.Length > 0 && thisSignature != " " && thisSignature != "\0") {
                Clients clients = Clients.GetInstance();
                ClientStrk finalClientStrk;
                SignatureStrk finalSignatureStrk = null;
                bool createNewNamespace = false;
                var signatures = Signatures.GetInstance();
                // Under the lock, a known signature is looked up and an unknown one is added.
                // Adding one marks its namespace for registration.
                lock (signatures) {
                    if (Signatures.GetInstance().Signaturelist.ContainsKey(thisSignature))
                        signatures.Signaturelist.TryGetValue(thisSignature, out finalSignatureStrk);
                    else {
                        createNewNamespace = true;
                        finalSignatureStrk = Signatures.GetInstance().AddOrModifyLicense(thisSignature);
                    }
                }

                // A newly seen signature gets its "_EXTENDEDDATA" namespace registered on the gate
                // client, outside the lock.
                if (createNewNamespace)
                    thisGateClient.setNamespace(thisSignature + "_EXTENDEDDATA");

                if (finalSignatureStrk != null) {
                    // An existing client under another signature is resolved by timestamp. A newer
                    // package moves it: it leaves the old signature, its old packages are deleted
                    // and the record is rewritten. An older package has its own packages deleted
                    // instead.
                    if (clients.Clientlist.ContainsKey(thisClientName)) {
                        clients.Clientlist.TryGetValue(thisClientName, out finalClientStrk);
                        if (finalClientStrk != null && finalClientStrk.Signature != null &&
                            finalClientStrk.Signature.Name != thisSignature)
                            if (finalClientStrk.Timestamp < Package.TimeStamp) {
                                finalClientStrk.Signature.RemoveClient(thisClientName);
                                SharedFunctions.DeleteAllClientPackages(finalClientStrk);
                                finalClientStrk.ConvertFromtClientData(tClientData, finalSignatureStrk, Package.TimeStamp, Package.isOnline);
                            } else
                                SharedFunctions.DeleteAllClientPackages(thisClientName, thisSignature);
                        else
                            finalClientStrk.ConvertFromtClientData(tClientData, finalSignatureStrk,
                                Package.TimeStamp, Package.isOnline);
                    } else {
                        // An unknown client name gets a new record, stored under the Name that the
                        // conversion sets.
                        finalClientStrk = new ClientStrk();
                        finalClientStrk.ConvertFromtClientData(tClientData, finalSignatureStrk, Package.TimeStamp,
                            Package.isOnline);
                        clients.Clientlist.Add(finalClientStrk.Name, finalClientStrk);
                    }
                }
            }
        }

        // Rooms
        private void OnPackageUpdateWork_Room(GatePackage Package) {
            // The room is built from the package bytes and merged into the Rooms singleton.
            var room = new RoomStrk(Package.Data);
            var rooms = Rooms.GetInstance();
            rooms.AddOrModifyRoom(room);
        }

        private void OnPackageUpdateWork_RoomClient(GatePackage Package) {
            ClientRoomStrk clientRoom = null;
            string clientInsideRoomStrk =
                System.Text.Encoding.Default.GetString(Package.Data).TrimEnd('\0');
            // The text has one to four '|' fields: id, id|signature, id|x|y or id|x|y|signature.
            // For example, "12|8|8|ABCDE" gives room 12 at (8,8) with signature ABCDE. Any other
            // field count leaves clientRoom null and nothing is stored.
            var temp = clientInsideRoomStrk.Split('|');
            if (temp.Length == 1) clientRoom = new ClientRoomStrk(Convert.ToUInt32(temp[0]), new Point(), null);
            if (temp.Length == 2) clientRoom = new ClientRoomStrk(Convert.ToUInt32(temp[0]), new Point(), temp[1]);
            if (temp.Length == 3)
                clientRoom = new ClientRoomStrk(Convert.ToUInt32(temp[0]),
                    new Point(Convert.ToInt32(temp[1]), Convert.ToInt32(temp[2])), null);
            if (temp.Length == 4)
                clientRoom = new ClientRoomStrk(Convert.ToUInt32(temp[0]),
                    new Point(Convert.ToInt32(temp[1]), Convert.ToInt32(temp[2])), temp[3]);
            if (clientRoom != null) {
                var clients = Clients.GetInstance();
                // The key is the URL-decoded package name. An existing entry for it is removed
                // first, so the Add that follows replaces it.
                string key = HttpUtility.UrlDecode(Package.Name);
                if (clients.ClientInsideRoomList.ContainsKey(key)) clients.ClientInsideRoomList.Remove(key);
                clients.ClientInsideRoomList.Add(key, clientRoom);
            }
        }

        public void OnPackageDeletion(List<GatePackage> deletedPackages) {
            // When called off the form thread, the method re-posts itself with the same list and
            // runs the loop on the next call.
            if (delegate_Form_InvokeRequired())
                delegate_Form_BeginInvoke(
                    new GatePackageDelegate(OnPackageDeletion),
                    deletedPackages);
            else
                foreach (GatePackage Package in deletedPackages) {
                    // Packages without a namespace are skipped.
                    if (Package != null && !string.IsNullOrWhiteSpace(Package.Namespace)) {
                        // Client
                        if (!Package.Namespace.EndsWith("_EXTENDEDDATA")
                            && !Package.Namespace.EndsWith("_CLIENTHISTORY")
                            && Package.Namespace != "ROOM"
                            && Package.Namespace != "ROOMIMAGE"
                            && Package.Namespace != "ROOMCLIENTS"
                            && Package.Namespace != "WORKGROUPCLIENTS") {
                            bool clientsAreCoveredByLicense =
                                SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions
                                    .MasterSerialMaxClients);
                            string key = HttpUtility.UrlDecode(Package.Name);
                            var clients = Clients.GetInstance();
                            // The client is removed only if its recorded signature matches the
                            // deleted package's namespace. A deletion under an old signature
                            // therefore leaves a client that has moved to another signature in
                            // place.
                            if (clients.Clientlist.ContainsKey(key) &&
                                clients.Clientlist.TryGetValue(key, out ClientStrk thisClientStrk) &&
                                thisClientStrk != null && thisClientStrk.Signature != null &&
                                !string.IsNullOrEmpty(thisClientStrk.Signature.Name) &&
                                thisClientStrk.Signature.Name == Package.Namespace) {
                                thisClientStrk.Signature.RemoveClient(thisClientStrk.Name);
                                clients.Clientlist.Remove(key);
                            }

                            // Whatever the outcome above, the name is also removed from the
                            // signature named by the namespace, if that signature exists.
                            var signatures = Signatures.GetInstance();
                            lock (signatures) {
                                if (Signatures.GetInstance().Signaturelist
                                    .ContainsKey(Package.Namespace) && Signatures.GetInstance().Signaturelist
                                        .TryGetValue(Package.Namespace, out SignatureStrk thisSignatureStrk) &&
                                    thisSignatureStrk != null) thisSignatureStrk.RemoveClient(key);
                            }

                            delegate_Form_Refresh();
                        }

                        // Room
                        if (Package.Namespace == "ROOM") {
                            // The room id is parsed from the URL-decoded package name. A name that
                            // fails to convert is ignored without any change.
                            uint id = 0;

                            // Auf Fehler prüfen
                            bool ErrorOnConvert = false;
                            try {
                                id = Convert.ToUInt32(HttpUtility.UrlDecode(Package.Name));
                            } catch {
                                ErrorOnConvert = true;
                            }

                            if (!ErrorOnConvert) {
                                // SendRoomClients runs with the id before the room is removed from
                                // Roomlist and the form is refreshed.
                                SharedFunctions.SendRoomClients(id, 1);
                                var rooms = Rooms.GetInstance();
                                if (rooms.Roomlist.ContainsKey(id)) rooms.Roomlist.Remove(id);
                                delegate_Form_Refresh();
                            }
                        }
                    }
                }
        }

        public static void Room_Create_Main(string roomName, string parentsName) {
            // The new room is created in HdguardMode with every classroom feature switched off.
            // Its parent is whatever GetRoomByName returns for parentsName.
            var room = new RoomStrk(roomName, null, new Point(0, 0), new Point(0, 0), true) {
                HdguardMode = true,
                ParentRoom = Rooms.GetInstance().GetRoomByName(parentsName),
                TeacherConsoleEnabled = false,
                WOLAvailable = false,
                ShutdownAvailable = false,
                InternetLockAvailable = false,
                USBBlockAvailable = false,
                DarkenScreensAvailable = false,
                LockPrinterAvailable = false,
                MuteAudioAvailable = false
            };

            Romm_Create_SendPackage(room);
        }

        private static void Romm_Create_SendPackage(RoomStrk inRoomStrk) {
            var theGateClient = HDMComDll.GetInstance(_isShown: false).theGateClient;
            // The package name is the URL-encoded room ID in the room namespace, version 1. It is
            // marked local before it is put on the gate client.
            var info = new GatePackage() {
                Version = 1,
                Name = HttpUtility.UrlEncode(inRoomStrk.ID.ToString()),
                Namespace = Resource_Proxy.Namespace01_ROOM,
                Data = inRoomStrk.ConvertToByte()
            };
            info.isLocal = true;
            theGateClient.putPackage(info);
        }

        /// <summary>
        ///     Erstellt oder Updatet ein Client
        /// </summary>
        /// <param name="clientName"></param>
        /// <param name="mac"></param>
        /// <param name="inSignatureName"></param>
        /// <param name="room"></param>
        public static void Client_Create_Main(string clientName, string mac, string inSignatureName, string room) {
            // Die Signatur muss 23 Zeichen lang sein, davon werden die ersten 5 verwendet, sonst wird das Standard HDGUARDtrial verwendet
            if (string.IsNullOrEmpty(inSignatureName))
                inSignatureName = Resource_Proxy.String02_HDGUARDTrial;
            else if (!(inSignatureName.Length == 23))
                inSignatureName = Resource_Proxy.String02_HDGUARDTrial;
            else inSignatureName = inSignatureName.Substring(0, 5);

            // Reaching this point, the signature is either the trial resource string or the first
            // five characters of a 23-character input. For example, a 23-character signature
            // beginning "ABCDE" becomes "ABCDE".
            CreateClient(clientName, mac, inSignatureName);

            // A room is assigned only when the resulting signature has five characters, and only
            // if a room with that name is found. The client is placed at (8,8).
            if (inSignatureName.Length == 5) {
                var rooms = Rooms.GetInstance();
                RoomStrk thisRoom = rooms.GetRoomByName(room);
                if (thisRoom != null)
                    SharedFunctions.PutRoomClientData(clientName,
                        new ClientRoomStrk(thisRoom.ID, new Point(8, 8), inSignatureName));
            }
        }

        private static void CreateClient(string inClientStationName, string inMAC, string inSignatureName = null) {
            // The status fields start at fixed initial values: Online, status, reference and
            // version at 0, and productState at -1.
            var tClientData = new tClientData9005 {
                HDGUARDStatus = 0,
                productState = -1,
                Online = 0,
                ClientReference = 0,
                Version = 0
            };

            // Each string is written into a fixed-length field: 17 for the MAC, 50 for the
            // uppercased name and 20 for the signature.
            AllShared.InsertStringWithFixedLength(out tClientData.Mac, inMAC, 17);
            AllShared.InsertStringWithFixedLength(out tClientData.Name, inClientStationName.ToUpper(), 50);
            AllShared.InsertStringWithFixedLength(out tClientData.SerialNumber, inSignatureName, 20);

            // The package name is the URL-encoded uppercased station name and the namespace is the
            // signature. The package is marked local and online before being put on the gate
            // client.
            var info = new GatePackage() {
                Version = 1,
                Name = HttpUtility.UrlEncode(inClientStationName.ToUpper()),
                Namespace = inSignatureName,
                Data = HDMComDll.StructureToByteArray(tClientData),
                isLocal = true,
                isOnline = true
            };
            var theGateClient = HDMComDll.GetInstance(_isShown: false).theGateClient;
            theGateClient.putPackage(info);
        }

        /// <summary>
        /// Disconnects the shared gate client that Init_Proxy connected.
        /// </summary>
        public void Disconnect() {
            var hdmComDll = HDMComDll.GetInstance(_isShown: false);
            hdmComDll.theGateClient.disconnect();
        }

        /// <summary>
        /// The form supplies these three delegate types through Init.
        /// </summary>
        public delegate void Delegate_Form_BeginInvoke(Delegate methode, params object[] args);

        public delegate bool Delegate_Form_InvokeRequired();

        public delegate void Delegate_Form_Refresh();
    }
}
