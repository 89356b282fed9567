/*
 * Tests MiriLia: a database worker that mirrors the in-memory rooms and clients into SQLite tables
 * and imports package zips, a licence query through Proxy, and IniFile reading and writing. Worker
 * jobs are queued with the Thread_ calls and run asynchronously, so each check polls the database
 * through its own short-lived connection until the expected rows appear. WorkerFixture gives the
 * whole DatabaseJobTests class one Database, created on a freshly deleted database file and closed
 * once at the end. The Rooms and Clients singletons are filled by the test before jobs are queued,
 * and the worker reads its input from them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using HDMShare;
using ICSharpCode.SharpZipLib.Zip;
using SQL_Library;
using SQL_Library.Typ;
using Xunit;

namespace MiriLia.Tests
{
    /// <summary>One worker for the whole class: its shutdown flag is static and is never lowered again.</summary>
    public class WorkerFixture : IDisposable
    {
        public readonly Database Db;

        public WorkerFixture()
        {
            // Starting from a deleted file means rows from earlier runs cannot satisfy the polls.
            File.Delete(Database.Get_DatabaseFilePath());
            Db = new Database();
        }

        public void Dispose() => Db.Thread_Close();
    }

    public class DatabaseJobTests : IClassFixture<WorkerFixture>
    {
        private readonly Database _db;

        public DatabaseJobTests(WorkerFixture fixture) => _db = fixture.Db;

        /// <summary>
        /// Opens a separate connection for each read and closes it in finally; read gets a new
        /// command bound to that connection.
        /// </summary>
        private static T Read<T>(Func<System.Data.SQLite.SQLiteCommand, T> read)
        {
            var connection = SQL_Main.Open(Database.Get_DatabaseFilePath(), string.Empty);
            try { return read(new System.Data.SQLite.SQLiteCommand(connection)); }
            finally { SQL_Main.Close(connection); }
        }

        /// <summary>
        /// Current room rows, as the worker has written them.
        /// </summary>
        private static List<TabelleGruppe> RoomRows() => Read(cmd =>
        {
            var list = new List<TabelleGruppe>();
            Tabelle_Gruppe_Global.Select_All(cmd, ref list);
            return list;
        });

        private static List<TabelleComputer> ClientRows() => Read(cmd =>
        {
            var list = new List<TabelleComputer>();
            Tabelle_Computer_Global.Select_All(cmd, ref list);
            return list;
        });

        /// <summary>Polls until the worker has done its part; reads that meet a write lock count as not yet.</summary>
        private static void WaitFor(Func<bool> done)
        {
            // Any exception from done is treated like false and retried every 250 ms. After 60 s
            // the assert fails with the given message.
            var end = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try { if (done()) return; } catch (Exception) { }
                Assert.True(DateTime.Now < end, "the worker did not finish the job in time");
                Thread.Sleep(250);
            }
        }

        [Fact]
        public void Load_Room_Client_and_delete_jobs_mirror_the_masters_rooms_and_clients()
        {
            var rooms = Rooms.GetInstance();
            var house = new RoomStrk(100, "House");
            var r101 = new RoomStrk(101, "R101") { ParentRoom = house };
            rooms.AddOrModifyRoom(house);
            rooms.AddOrModifyRoom(r101);
            var clients = Clients.GetInstance();
            // PC01 goes into R101 and PC02 into House. The MAC ends with the name's fourth
            // character, so PC01 gives 00:11:22:33:44:01.
            foreach (var (name, room) in new[] { ("PC01", 101u), ("PC02", 100u) })
            {
                clients.Clientlist[name] = new ClientStrk { Name = name, Mac = "00:11:22:33:44:0" + name[3] };
                clients.ClientInsideRoomList[name] = new ClientRoomStrk(room, new Point(8, 8), null);
            }

            // Thread_Load queues the full mirror; two client rows mean it has finished.
            _db.Thread_Load();
            WaitFor(() => ClientRows().Count == 2);
            var roomRows = RoomRows();
            var houseRow = roomRows.Single(r => r.HDG_ID == 100);
            var r101Row = roomRows.Single(r => r.HDG_ID == 101);
            // A room without a parent stores -1, a child stores its parent's row IDX, and the name
            // is the dotted path, here House.R101.
            Assert.Equal(-1, houseRow.IDX_PARENTS);
            Assert.Equal(houseRow.IDX, r101Row.IDX_PARENTS);
            Assert.Equal("House.R101", r101Row.Name);
            var pc01 = ClientRows().Single(c => c.Name == "PC01");
            Assert.Equal(r101Row.IDX, pc01.IDX_GLOBAL_GROUPS);
            Assert.Equal("00:11:22:33:44:01", pc01.MAC_Adresse);

            // Renaming the child and queuing Thread_Room rewrites its path name to House.R102.
            r101.ShowName = "R102";
            _db.Thread_Room();
            WaitFor(() => RoomRows().Single(r => r.HDG_ID == 101).Name == "House.R102");

            // Moving PC01 to room 100 and queuing Thread_Client points its row at House's IDX.
            clients.ClientInsideRoomList["PC01"] = new ClientRoomStrk(100, new Point(8, 8), null);
            _db.Thread_Client();
            WaitFor(() => ClientRows().Single(c => c.Name == "PC01").IDX_GLOBAL_GROUPS == houseRow.IDX);

            // The items leave the singletons before the delete jobs are queued; the ids are passed
            // as strings.
            clients.Clientlist.Remove("PC02");
            clients.ClientInsideRoomList.Remove("PC02");
            _db.Thread_Client_Delete(new[] { "PC02" });
            rooms.Roomlist.Remove(101);
            _db.Thread_Room_Delete(new[] { "101" });
            WaitFor(() => ClientRows().All(c => c.Name != "PC02") && RoomRows().All(r => r.HDG_ID != 101));
            // Only PC01 remains.
            Assert.Single(ClientRows());
        }

        /// <summary>
        /// Builds a zip whose pkg folder holds DksPaket.ini and DksPaket.txt. The install value is
        /// both the ini's Install entry and part of the zip path, so different installs give
        /// different zips. The asserts below expect Konfigurationspaket, Uninstall and ReturCodeOK
        /// 3010 to come from this ini.
        /// </summary>
        private static string MakePackageZip(string install, string name)
        {
            var zip = Path.Combine(Path.GetTempPath(), "mirilia-" + install + ".zip");
            using (var zipStream = new ZipOutputStream(File.Create(zip)))
            {
                void Add(string entry, string text)
                {
                    zipStream.PutNextEntry(new ZipEntry(entry));
                    var bytes = System.Text.Encoding.UTF8.GetBytes(text);
                    zipStream.Write(bytes, 0, bytes.Length);
                }
                Add("pkg/DksPaket.ini", "[PACKET]\r\nID=P-" + install + "\r\nName=" + name + "\r\nVersion=1.0\r\nCreator=School\r\n"
                    + "Typ=Wartung\r\nInstall=" + install + "\r\nUninstallCmd=remove.cmd\r\n[RETURN_CODE]\r\nOK=3010\r\n");
                Add("pkg/DksPaket.txt", "Restart after install\r\n");
            }
            return zip;
        }

        [Fact]
        public void Paket_job_imports_a_package_zip_once_and_not_twice()
        {
            var zip = MakePackageZip("setup.exe", "Demo");
            // The same zip is queued twice, so the count below can show that the second import
            // added no row.
            _db.Thread_Paket(new[] { zip, string.Empty });
            _db.Thread_Paket(new[] { zip, string.Empty });
            // Jobs run in the order queued: once the marker package is in, both imports are done.
            _db.Thread_Paket(new[] { MakePackageZip("marker.exe", "Marker"), string.Empty });

            var paket = new TabellePaket { DateiName = "marker.exe" };
            // Polls until the marker package can be found by its file name.
            WaitFor(() => Read(cmd => Tabelle_Paket_DKI.Select_Dateiname(cmd, ref paket)));
            // A direct count by DATEINAME checks that setup.exe was stored exactly once.
            var rows = Read(cmd =>
            {
                cmd.CommandText = "SELECT COUNT(*) FROM DKI_PAKET WHERE DATEINAME = @name";
                cmd.Parameters.AddWithValue("@name", "setup.exe");
                return Convert.ToInt32(cmd.ExecuteScalar());
            });
            Assert.Equal(1, rows);
            paket = new TabellePaket { DateiName = "setup.exe" };
            Assert.True(Read(cmd => Tabelle_Paket_DKI.Select_Dateiname(cmd, ref paket)));
            Assert.Equal("Demo", paket.Name);
            Assert.True(paket.Konfigurationspaket);
            Assert.True(paket.Uninstall);
            Assert.Equal(3010u, paket.ReturCodeOK);
            // The text file's content becomes Hiweis.
            Assert.StartsWith("Restart after install", paket.Hiweis);

            // The import extracts next to the entry assembly (the test host): leave nothing there.
            var hostDir = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            File.Delete(Path.Combine(hostDir, "DksPaket.ini"));
            File.Delete(Path.Combine(hostDir, "DksPaket.txt"));
        }
    }

    public class ProxyTests
    {
        /// <summary>
        /// Passes only if the query returns false without throwing, given the temp folder as its
        /// path.
        /// </summary>
        [Fact]
        public void Licence_query_authenticates_to_the_options_and_finds_no_HDGUARDos_without_a_licence()
        {
            // A key that the options do not accept throws "Invalid Authentication" here.
            Assert.False(new Proxy().Check_Lizenz_HDGos(Path.GetTempPath()));
        }
    }

    public class IniFileTests
    {
        [Fact]
        public void IniFile_reads_and_writes_the_file_through_the_profile_calls()
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "; package\r\n[PACKET]\r\nID = 7 \r\nName=Demo\r\n[RETURN_CODE]\r\nOK=3010\r\n");
            var ini = new IniFile(path);

            // Sections and keys are matched regardless of case, and the value " 7 " is read as
            // "7"; a missing key gives the default.
            Assert.Equal("7", ini.IniReadValue("packet", "id", "none"));
            Assert.Equal("none", ini.IniReadValue("PACKET", "Version", "none"));
            Assert.Equal(new[] { "ID", "Name" }, ini.IniReadKeys("PACKET"));

            // A null value removes the key, a null key removes the whole section, and an unknown
            // section is added.
            ini.IniWriteValue("PACKET", "Version", "10");
            ini.IniWriteValue("PACKET", "Name", null);
            ini.IniWriteValue("RETURN_CODE", null, null);
            ini.IniWriteValue("NEW", "Key", "Value");

            Assert.Equal(new[] { "ID", "Version" }, ini.IniReadKeys("PACKET"));
            Assert.Equal(16, ini.Get_Int32("PACKET", "Version"));
            // RETURN_CODE is gone, and NEW follows PACKET in file order.
            Assert.Equal(new[] { "PACKET", "NEW" }, ini.IniReadSections());
            Assert.Equal("Value", ini.IniReadValue("NEW", "Key", ""));
        }
    }
}
