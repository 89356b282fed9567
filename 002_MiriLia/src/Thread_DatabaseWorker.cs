/*
 * Runs the single background thread that executes queued database jobs. It keeps the SQLite room
 * and client tables in step with the live HDMShare room and client lists, and sends records that
 * exist only in the database to Proxy for creation. DoActionWorker polls Database.DatabaseJobList,
 * and Thread_Main dispatches each job by identity. The sync helpers share one connection and
 * command held in fields, so each job opens the database, runs its steps in a fixed order and
 * closes it. Package jobs instead read a ZIP's ini file and insert a package row over their own
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using MiriLia.RESOURCE;
using SQL_Library;
using SQL_Library.Typ;

namespace MiriLia
{
    internal class Thread_DatabaseWorker
    {
        /// <summary>
        /// Set by Database_Open and used by every sync helper until Database_Close. Only the worker
        /// thread touches them.
        /// </summary>
        private System.Data.SQLite.SQLiteConnection _connection;
        private System.Data.SQLite.SQLiteCommand _command;
        /// <summary>
        /// Database room rows not yet matched to a live room. Syncron_Rooms fills and prunes it,
        /// and Syncron_Rooms_Create acts on what remains.
        /// </summary>
        private List<TabelleGruppe> _listRoomDatabase = new List<TabelleGruppe>();

        internal Thread_DatabaseWorker()
        {

            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // _isShutingDown ends its loop.
            Thread ActionWorkerThread = new Thread(DoActionWorker)
            {
                Name = "ThreadDatabaseWorker"
            };

            ActionWorkerThread.Start();
        }

        internal void DoActionWorker()
        {
            var Thread_Worker_Jobs = new List<Class_DatabaseThreadData>();

            do
            {
                // Polls every half second, so jobs queued in the meantime are handled as one
                // batch.
                Thread.Sleep(500); 
                lock (Database.DatabaseJobList)
                {
                    try
                    {
                        // Copies the queued jobs and empties the shared list while holding the
                        // lock, then runs them after the lock is released. Callers adding jobs are
                        // therefore not blocked during a long sync.
                        Thread_Worker_Jobs.Clear();

                        if (Database.DatabaseJobList.Count > 0)
                        {
                            foreach (Class_DatabaseThreadData DataItem in Database.DatabaseJobList)
                            {
                                Thread_Worker_Jobs.Add(DataItem);
                            }
                            Database.DatabaseJobList.Clear();
                        }
                    }
                    catch (Exception ex)
                    {
                        Debug.WriteLine("Exception in Database action worker: " + ex.Message);
                    }
                }

                // Start processing each item
                foreach (Class_DatabaseThreadData DataItem in Thread_Worker_Jobs)
                {
 Trace.WriteLine(DataItem._ident);
                    // Jobs run in the order they were queued.
                    Thread_Main(DataItem);
                }

            } while (Database._isShutingDown == false);
        }

        private void Thread_Main(Class_DatabaseThreadData inData)
        {          
            if (inData._ident == Resource_Database.ThreadIdentity00_Load)
            {
                // Load and Close first confirm the database folder and file through
                // Check_Database, and drop the job if that fails.
                if (Database.Check_Database() == false) return;
                Syncron_Load();
            }

            if (inData._ident == Resource_Database.ThreadIdentity04_Close)
            {
                if (Database.Check_Database() == false) return;
                Syncron_Close();
            }
            else
            if (inData._ident == Resource_Database.ThreadIdentity01_Room)
            {
                // Waits a second before syncing, then clears the flag so Database.Thread_Room
                // accepts the next request.
                Thread.Sleep(1000);
                Syncron_Rooms_Main();
                Database._roomWork = false;
            }
            else
            if (inData._ident == Resource_Database.ThreadIdentity01_Room_Delete)
            {
                // The payload is a string array built by the caller, and only element 0 is used.
                string[] data = (string[])inData._value;
                Room_Delete_HDGID(data[0]);
            }
            else
            if (inData._ident == Resource_Database.ThreadIdentity02_Client)
            {
                Thread.Sleep(1000);
                Syncron_Clients();
                Database._clientWork = false;
            }
            else
             if (inData._ident == Resource_Database.ThreadIdentity02_Client_Delete)
            {
                string[] data = (string[])inData._value;
                Syncron_Clients_Delete(data[0]);
            }
            else
            if (inData._ident == Resource_Database.ThreadIdentity03_Paket)
            {
                // Element 0 is the package archive path and element 1 is the database password.
                if (Database.Check_Database() == false) return;
                string[] data = (string[])inData._value;
                Paket_Insert(data[0], data[1]);
            }

        }
        /// <summary>
        /// Opens into the shared fields. It returns false only when no path is available, and the
        /// callers ignore the result.
        /// </summary>
        private bool Database_Open()
        {
            var databaseFile = Database.Get_DatabaseFilePath();
            if (databaseFile == null) return false;
            _connection = SQL_Main.Open(databaseFile, string.Empty);
            _command = new System.Data.SQLite.SQLiteCommand(_connection);
            return true;
        }
        private void Database_Close()
        {
            SQL_Main.Close(_connection);
        }


        /// <summary>
        /// Before touching the database, it samples the live room and client counts twice, five
        /// seconds apart, and repeats until both pairs match. For example, 10 rooms then 12 loops
        /// again, while 12 then 12 goes on, so the sync starts from lists that have stopped
        /// growing.
        /// </summary>
        private void Syncron_Load()
        {
            var _test1_RoomCount = -1;
            var _test1_ClientCount = -1;

            var _test2_RoomCopunt = 0;
            var _test2_ClientCount = 0;

            var firstRun = false;
            do
            {
                var rooms = HDMShare.Rooms.GetInstance();
                var clients = HDMShare.Clients.GetInstance();

                _test1_RoomCount = rooms.Roomlist.Count;
                _test1_ClientCount = clients.Clientlist.Count;

                System.Threading.Thread.Sleep(5 * 1000);
                rooms = HDMShare.Rooms.GetInstance();
                clients = HDMShare.Clients.GetInstance();

                _test2_RoomCopunt = rooms.Roomlist.Count;
                _test2_ClientCount = clients.Clientlist.Count;

                firstRun = ((_test1_RoomCount != _test2_RoomCopunt) || (_test1_ClientCount != _test2_ClientCount));
            } while (firstRun);

            Database_Open();

            // Order matters. NameShow is refreshed from the dotted Name first, so names edited in
            // the database are used when matching. Rooms are then matched, created or deleted, and
            // only after that are the dotted names and parent IDX links rebuilt from the final
            // rows.
            Syncron_Room_SetNameShow();

            Syncron_Rooms();
            // When rooms were sent to Proxy for creation, it waits a second and matches again so
            // the rooms just created can be paired with their rows.
            if (Syncron_Rooms_Create()==true)
                {
                    System.Threading.Thread.Sleep(1000);
                Syncron_Rooms();
            }

            Syncron_Room_SetName();
            Syncron_Room_SetIdxParents();
            Database_Close();
            // Passing true bypasses the _firstSyncron gate, which is raised only after this first
            // full run. It opens and closes its own connection.
            Syncron_Clients(true);

            Database._firstSyncron = true;
        }

        /// <summary>
        /// The same steps as Syncron_Load without the stabilising wait and without the pause before
        /// matching again. Clients are synced with the first-run override, so this runs even if no
        /// load completed.
        /// </summary>
        private void Syncron_Close()
        {
            Database_Open();

            Syncron_Room_SetNameShow();

            Syncron_Rooms();
            if (Syncron_Rooms_Create() == true)
            {
                Syncron_Rooms();
            }

            Syncron_Room_SetName();
            Syncron_Room_SetIdxParents();
            Database_Close();
            Syncron_Clients(true);
        }

        /// <summary>
        /// The rooms half of Syncron_Load, without the stabilising wait; clients are left alone.
        /// </summary>
        private void Syncron_Rooms_Main()
        {
            Database_Open();

            Syncron_Room_SetNameShow();

            Syncron_Rooms();
            if (Syncron_Rooms_Create() == true)
            {
                System.Threading.Thread.Sleep(1000);
                Syncron_Rooms();
            }

            Syncron_Room_SetName();
            Syncron_Room_SetIdxParents();

            Database_Close();
        }

        /// <summary>
        /// Each live room is matched first by HDG_ID. A match with an unchanged show name and
        /// parent is left alone; otherwise the row is updated. With no ID match, a row with the
        /// same NameShow takes over the live room's ID, and failing both, a new row is inserted.
        /// Every matched row is removed from _listRoomDatabase.
        /// </summary>
        private void Syncron_Rooms()
        {
            var rooms = HDMShare.Rooms.GetInstance();
            _listRoomDatabase.Clear();
            // Snapshot of all rows. Matched ones are removed below, so the leftovers are rows with
            // no live room.
            Tabelle_Gruppe_Global.Select_All(_command, ref _listRoomDatabase);

            foreach (var roomHdgID in rooms.Roomlist.Keys)
            {
                var roomHdg = rooms.Roomlist[roomHdgID];

                var roomDatabase = new TabelleGruppe
                {
                    HDG_ID = roomHdg.ID
                };

                if (Tabelle_Gruppe_Global.Select_HDG_ID(_command, ref roomDatabase) == true)
                {
                    _listRoomDatabase.Remove(roomDatabase);
                    if ((roomHdg.ShowName == roomDatabase.NameShow)
                        && (roomHdg.ParentRoomID == roomDatabase.HDG_ID_PARENTS))
                    {
                        continue;
                    }
                    Syncron_Room_Update(roomHdg, roomDatabase);
                }
                else
                {
                    roomDatabase.NameShow = roomHdg.ShowName;
                    if (Tabelle_Gruppe_Global.Select_NameShow(_command, ref roomDatabase) == true)
                    {
                        _listRoomDatabase.Remove(roomDatabase);
                        Syncron_Room_Update(roomHdg, roomDatabase);
                    }
                    else Syncron_Room_Insert(roomHdg);
                }
            }
            return;
        }

        /// <summary>
        /// Handles rows that no live room matched, skipping those with IDX 0. A row with HDG_ID 0
        /// becomes a room created through Proxy from its dotted Name: "A.B.C" gives depth 2, name
        /// "C" and parent "B", while "A" leaves the parent null. Any other leftover row is deleted.
        /// Returns true if any creation was requested.
        /// </summary>
        private bool Syncron_Rooms_Create()
        {
            var returncode = false;
            foreach (var x in _listRoomDatabase)
            {
                if (x.IDX == 0) continue;
                if (x.HDG_ID == 0)
                {
                    var teil = x.Name.Split('.');
                    var depth = teil.Length - 1;
                    var name = teil[depth];
                    string parentsName = null;
                    if (depth > 0) parentsName = teil[depth - 1];

                    Proxy.Room_Create_Main(name, parentsName);
                    returncode = true;
                }
                else Syncron_Room_Delete_IDX(x.IDX);
            }
            return returncode;
        }

        /// <summary>
        /// Rebuilds each row's dotted Name by prefixing parent show names up the HDG_ID_PARENTS
        /// chain until a parent ID of 0. For example, C under B under A gives "A.B.C". Rows with an
        /// empty NameShow are skipped, and only changed names are written.
        /// </summary>
        private void Syncron_Room_SetName()
        {
            var listDatabaseRoom = new List<TabelleGruppe>();
            SQL_Library.Tabelle_Gruppe_Global.Select_All(_command, ref listDatabaseRoom);
            foreach (var roomDatabase in listDatabaseRoom)
            {
                var name = roomDatabase.NameShow;
                var idParents = roomDatabase.HDG_ID_PARENTS;
                if (String.IsNullOrEmpty(roomDatabase.NameShow)) continue;

                while (idParents != 0)
                {
                    var room = listDatabaseRoom.Find(room1 => room1.HDG_ID == idParents);
                    name = room.NameShow + '.' + name;
                    idParents = room.HDG_ID_PARENTS;
                }

                if (roomDatabase.Name == name) continue;
                var roomDatabase1 = roomDatabase;
                roomDatabase1.Name = name;
                Tabelle_Gruppe_Global.Update(_command, roomDatabase1);
            }
        }

        /// <summary>
        /// The inverse of Syncron_Room_SetName: the last dot-separated part of Name becomes
        /// NameShow. For example, "A.B.C" gives "C", and a Name without dots is used whole. Only
        /// changed rows are written.
        /// </summary>
        private void Syncron_Room_SetNameShow()
        {
            var listDatabaseRoom = new List<TabelleGruppe>();
            SQL_Library.Tabelle_Gruppe_Global.Select_All(_command, ref listDatabaseRoom);
            foreach (var roomDatabase in listDatabaseRoom)
            {
                var names = roomDatabase.Name.Split('.');
                var depth = names.Length - 1;
                var name = names[depth];

                if (name == roomDatabase.NameShow) continue;

                var roomDatabase1 = roomDatabase;
                roomDatabase1.NameShow = name;
                Tabelle_Gruppe_Global.Update(_command, roomDatabase1);
            }
        }

        /// <summary>
        /// Stores each row's parent as a database IDX. Rows whose HDG_ID_PARENTS is 0 get -1;
        /// others get the IDX of the row whose HDG_ID equals it. Only rows whose value changes are
        /// updated.
        /// </summary>
        private void Syncron_Room_SetIdxParents()
        {
            var listDatabaseRoom = new List<TabelleGruppe>();
            SQL_Library.Tabelle_Gruppe_Global.Select_All(_command, ref listDatabaseRoom);
            foreach (var dsRoom in listDatabaseRoom)
            {

                var roomDatabase = dsRoom;
                if (dsRoom.HDG_ID_PARENTS == 0)
                {
                    if (dsRoom.IDX_PARENTS == -1) continue;
                    roomDatabase.IDX_PARENTS = -1;
                }
                else
                {
                    var roomParent = listDatabaseRoom.Find(room1 => room1.HDG_ID == dsRoom.HDG_ID_PARENTS);
                    if (dsRoom.IDX_PARENTS == roomParent.IDX) continue;
                    roomDatabase.IDX_PARENTS = roomParent.IDX;
                }

                Tabelle_Gruppe_Global.Update(_command, roomDatabase);
            }
        }

        /// <summary>
        /// New rows carry only the live show name, ID and parent ID. Name and IDX_PARENTS are
        /// filled in by the later SetName and SetIdxParents steps.
        /// </summary>
        private bool Syncron_Room_Insert(HDMShare.RoomStrk roomHDG)
        {
            var roomDatabase = new TabelleGruppe
            {
                NameShow = roomHDG.ShowName,
                HDG_ID = roomHDG.ID,
                HDG_ID_PARENTS = roomHDG.ParentRoomID,
            };
            return Tabelle_Gruppe_Global.Insert(_command, roomDatabase);

        }

        private bool Syncron_Room_Update(HDMShare.RoomStrk roomHDG, TabelleGruppe roomDatabase)
        {
            roomDatabase.NameShow = roomHDG.ShowName;
            roomDatabase.HDG_ID = roomHDG.ID;
            roomDatabase.HDG_ID_PARENTS = roomHDG.ParentRoomID;
            return Tabelle_Gruppe_Global.Update(_command, roomDatabase);
        }

        private bool Syncron_Room_Delete_IDX(int idx)
        {
            return Tabelle_Gruppe_Global.Delete_IDX(_command, idx);
        }
        /// <summary>
        /// Opens and closes its own connection, because delete jobs run outside the sync helpers'
        /// open/close sequence.
        /// </summary>
        private bool Room_Delete_HDGID(string id)
        {
            Database_Open();
            var ret = Tabelle_Gruppe_Global.Delete_hdgID(_command, id);
            Database_Close();
            return ret;
        }

        /// <summary>
        /// Runs only after the first load, or when Load and Close force it. A live client in a room
        /// is inserted if its name is missing from the table; otherwise its group IDX is moved when
        /// the room's HDG ID differs. Rows left in dsClientList are sent to Proxy as new clients,
        /// with their licence name and room show name looked up by IDX.
        /// </summary>
        private void Syncron_Clients(bool firstSyncron = false)
        {
            if ((firstSyncron == false) && (Database._firstSyncron == false)) return;

            Database_Open();
            TabelleGruppe dsRoom = new TabelleGruppe();


            //select all clients 
            var dsClientList = new List<TabelleComputer>();
            SQL_Library.Tabelle_Computer_Global.Select_All(_command, ref dsClientList);


            var clients = HDMShare.Clients.GetInstance();

            String clientListInDatabase = string.Empty;
            try
            {
                foreach (var client in dsClientList)
                {
                    clientListInDatabase = clientListInDatabase + client.Name + ", ";
                }
                System.Diagnostics.Debug.WriteLine("MiriLia - table clients: " + clientListInDatabase);
                clientListInDatabase = string.Empty;
            }
            catch { }


            // From here clientListInDatabase gathers live client names for the debug line below,
            // appended without separators.
            foreach (var clientName in clients.Clientlist.Keys)
            {
                try
                {
                    clientListInDatabase += clientName;
                }
                catch { }
                HDMShare.ClientRoomStrk clientRoom;
                // Clients not placed in a room, or with a negative RoomID, are skipped. Any table
                // row for such a client stays in dsClientList and is sent to Proxy below.
                if (clients.ClientInsideRoomList.TryGetValue(clientName, out clientRoom) == false) continue;
                if (clientRoom == null) continue;
                if (clientRoom.RoomID < 0) continue;

                var roomID = clientRoom.RoomID;

                var client = clients.Clientlist[clientName];


                var dsClientDatabase = new TabelleComputer() { Name = client.Name };

                if (Tabelle_Computer_Global.Select_Name(_command, ref dsClientDatabase) == false)
                    Syncron_Clients_Insert(client.Name, client.Mac, roomID);
                else
                {
                    try
                    {
                        System.Diagnostics.Debug.WriteLine("MiriLia - remove client from list: " + client.Name);
                    }
                    catch { }
                    // Marks the row as matched so the loop below does not send it to Proxy.
                    dsClientList.Remove(dsClientDatabase);

                    dsRoom = new TabelleGruppe { IDX = dsClientDatabase.IDX_GLOBAL_GROUPS };
                    Tabelle_Gruppe_Global.Select_IDX(_command, ref dsRoom);
                    // Compares the live room ID with the HDG ID of the client's current group. On
                    // a difference, the group row for the new room supplies the IDX written to the
                    // client row.
                    if (roomID != dsRoom.HDG_ID)
                    {
                        dsRoom.HDG_ID = roomID;
                        Tabelle_Gruppe_Global.Select_HDG_ID(_command, ref dsRoom);
                        dsClientDatabase.IDX_GLOBAL_GROUPS = dsRoom.IDX;
                        Tabelle_Computer_Global.Update(_command, dsClientDatabase);
                    }
                }
            }



            try
            {
                System.Diagnostics.Debug.WriteLine("MiriLia - client list: " + clientListInDatabase);
                clientListInDatabase = string.Empty;
            }
            catch { }
            // dsRoom is reused here. Each Select_IDX refills it from the row's group IDX before
            // its NameShow is read.
            foreach (TabelleComputer clientDatabase in dsClientList)
            {
                dsRoom.IDX = clientDatabase.IDX_GLOBAL_GROUPS;
                Tabelle_Gruppe_Global.Select_IDX(_command, ref dsRoom);

                var licenceName = string.Empty;
                var dsClientDatabase1 = new TabelleComputer { IDX = clientDatabase.IDX };
                // The licence name stays empty unless both the second computer table and the
                // licence table have a matching row.
                if (Tabelle_Computer2_Global.Select_IDX(_command, ref dsClientDatabase1) == true)
                {
                    var dsLicence = new TabelleLizenz { IDX = dsClientDatabase1.IDX_LIZENZ };
                    if (Tabelle_Lizenz_Global.Select_Idx(_command, ref dsLicence) == true) licenceName = dsLicence.Name;
                }

                try
                {
                    System.Diagnostics.Debug.WriteLine("MiriLia - add client to proxy network: " + clientDatabase.Name);
                }
                catch { }
                Proxy.Client_Create_Main(clientDatabase.Name, clientDatabase.MAC_Adresse, licenceName, dsRoom.NameShow);

            }
            Database_Close();
        }

        /// <summary>
        /// Looks up the group row by the live room's HDG ID to get its IDX, and sets the other
        /// foreign keys to 0.
        /// </summary>
        private bool Syncron_Clients_Insert(string name, string mac, uint roomID)
        {
            TabelleComputer dsClient = default(TabelleComputer);
            TabelleGruppe dsRoom = new TabelleGruppe();
            dsRoom = new TabelleGruppe { HDG_ID = roomID };
            Tabelle_Gruppe_Global.Select_HDG_ID(_command, ref dsRoom);

            dsClient.Name = name;
            dsClient.MAC_Adresse = mac;
            dsClient.IDX_GLOBAL_GROUPS = dsRoom.IDX;
            dsClient.IDX_GLOBAL_PCW_PWD = 0;
            dsClient.IDX_GLOBAL_LOGON_WIN = 0;
            dsClient.IDX_GLOBAL_LOGON_REMOTE = 0;
            dsClient.IDX_GLOBAL_SHARE = 0;

            return Tabelle_Main_Computer.Insert(_command, ref dsClient);

        }
        /// <summary>
        /// Deletes the named client from both computer tables by the same IDX. It returns true even
        /// when no row was found.
        /// </summary>
        private bool Syncron_Clients_Delete(string clientName)
        {
            Database_Open();
            var dsClientDatabase = new TabelleComputer() { Name = clientName };
            if (Tabelle_Computer_Global.Select_Name(_command, ref dsClientDatabase) == true)
            {
                Tabelle_Computer_Global.Delete_Idx(_command, dsClientDatabase.IDX);
                Tabelle_Computer2_Global.Delete_Idx(_command, dsClientDatabase.IDX);
            }
            Database_Close();
            return true;
        }




        /// <summary>
        /// Unlike the sync helpers, it opens a local connection with the supplied password and
        /// leaves the shared fields alone. The package header is read from the ZIP first. A row is
        /// inserted only when none has the same DateiName, so queuing the same package twice adds
        /// it once.
        /// </summary>
        public void Paket_Insert(string pathPaketFile, string kennwortDatabase)
        {
            var databaseFile = Database.Get_DatabaseFilePath();
            if (databaseFile == null) return;
            var dsPaketInsert = new TabellePaket();
            if (GetDS_Main(pathPaketFile, ref dsPaketInsert) == false) return;

            var connection = SQL_Main.Open(databaseFile, kennwortDatabase);
            var command = new System.Data.SQLite.SQLiteCommand(connection);

            if (Check_DS(command, dsPaketInsert.DateiName) == false)
            {
                SQL_Library.Tabelle_Paket_DKI.Insert(command, dsPaketInsert);
            }
            SQL_Library.SQL_Main.Close(connection);
        }

        private static bool Check_DS(System.Data.SQLite.SQLiteCommand command, string dateiName)
        {
            var dsPaket = new TabellePaket { DateiName = dateiName };
            return SQL_Library.Tabelle_Paket_DKI.Select_Dateiname(command, ref dsPaket);
        }

        /// <summary>
        /// Extracts the package ini beside the entry assembly and maps its keys onto dsPaket.
        /// Uninstall is true only when an uninstall command is present, and Konfigurationspaket
        /// only when the type equals Value_Wartung. Any exception, including a return code that is
        /// not an unsigned integer, makes it return false.
        /// </summary>
        private static bool GetDS_Main(string pathPaket, ref TabellePaket dsPaket)
        {
            var pathTemp = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            try
            {
                if (ZIP.ExtractFile(pathTemp, pathPaket, Resource_Datei.Datei_DksPaketIni) == false) return false;
                var pathPaketIni = System.IO.Path.Combine(pathTemp, Resource_Datei.Datei_DksPaketIni);
                var paketIni = new IniFile(pathPaketIni);

                dsPaket.ID = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_ID, string.Empty);
                dsPaket.Name = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_Name, string.Empty);
                dsPaket.Version = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_Version, string.Empty);
                dsPaket.Creator = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_Creator, string.Empty);
                dsPaket.DateiName = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyInstall_Install, string.Empty);

                dsPaket.Uninstall = true;
                if (paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyUninstall_UninstallCmd, "") == "")
                    dsPaket.Uninstall = false;

                dsPaket.Konfigurationspaket = false;
                if (paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_Typ, "") == Resource_PaketIni.Value_Wartung)
                    dsPaket.Konfigurationspaket = true;

                // The OK return code comes from the return-code section first, then the packet
                // section, and otherwise Value_0.
                var retCode = paketIni.IniReadValue(Resource_PaketIni.Section_RETURN_CODE, Resource_PaketIni.KeyReturnCode_OK, string.Empty);
                if (retCode == string.Empty) retCode = paketIni.IniReadValue(Resource_PaketIni.Section_PACKET, Resource_PaketIni.KeyKopf_RetCodeOK, string.Empty);
                if (retCode == string.Empty) retCode = Resource_PaketIni.Value_0;
                dsPaket.ReturCodeOK = Convert.ToUInt32(retCode);

                // Fixed defaults: priority 3, today's date with no time part, and shown.
                dsPaket.Prioritaet = 3;
                dsPaket.Datum = DateTime.Now.Date;
                dsPaket.NotShown = false;

                // The text file is optional; without it Hiweis is left unset.
                if (ZIP.ExtractFile(pathTemp, pathPaket, Resource_Datei.Datei_DksPaketTxt) == true)
                {
                    dsPaket.Hiweis = GetDS_Hinweis(System.IO.Path.Combine(pathTemp, Resource_Datei.Datei_DksPaketTxt));
                }
                GetDS_PaketIni(pathPaketIni, ref dsPaket);

                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Joins all lines, each followed by CRLF. Text made only of spaces and line breaks yields
        /// an empty string, and a read error returns what was read so far.
        /// </summary>
        private static string GetDS_Hinweis(string path)
        {
            var pathFileTxt = new IniFile(path);

            var line = "";
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(pathFileTxt.path, System.Text.Encoding.Default))
                {
                    String hinweis;
                    while ((hinweis = sr.ReadLine()) != null)
                    {
                        line = line + hinweis + "\r\n";
                    }

                    if (line.TrimStart(new[] { ' ', '\n', '\r' }) == "") return "";
                    return line;
                }
            }
            catch (Exception ex)
            {
                return line;
            }
        }
        /// <summary>
        /// Stores the whole ini text in PaketIni, each line ending in CRLF. On a read error
        /// PaketIni keeps the lines read so far and false is returned, which GetDS_Main ignores.
        /// </summary>
        private static bool GetDS_PaketIni(string pathDksPaketIni, ref TabellePaket dsPaket)
        {

            var pathINI = new IniFile(pathDksPaketIni);
            dsPaket.PaketIni = "";
            try
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(pathINI.path, System.Text.Encoding.Default))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null) dsPaket.PaketIni = dsPaket.PaketIni + line + "\r\n";
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }

        }

    }
}
