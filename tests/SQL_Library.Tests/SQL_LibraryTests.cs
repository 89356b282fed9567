/*
 * Tests SQL_Library's SQLite layer: schema creation with version records, transactions, updates
 * that migrate old tables, and the row classes for groups, computers, packages and jobs. Each test
 * builds its own database file in the temp folder through OpenNew or SQL_Main.CreateFile. It keeps
 * one connection and one command in fields that Reopen replaces, and Dispose closes the
 * connection, clears the pools and deletes the file. Migration tests reshape the schema with raw
 * SQL, store a lower version record and close the connection. They then run Update.Main on the
 * file, reopen it and check rows and versions. The last test compiles a small program, so that the
 * change-marker functions run from an AppDomain based in the library's folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SQL_Library;
using SQL_Library.Typ;
using Xunit;

/// <summary>
/// Each test works on its own new database file, made as MiriLia makes it (DB_Syncron).
/// </summary>
public class SQL_LibraryTests : IDisposable
{
    /// <summary>
    /// A new Guid name per test, so files never collide between tests.
    /// </summary>
    private readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
    private SQLiteConnection connection;
    private SQLiteCommand command;

    private SQLiteCommand OpenNew()
    {
        // Creates the file with every table and view as MiriLia does; this must succeed before any
        // test reads the schema.
        Assert.True(DB_Syncron.Syncron_TestFirst_Main(file, string.Empty, false, false));
        return Reopen();
    }

    private SQLiteCommand Reopen()
    {
        // Only one connection is kept open at a time, and the command is rebuilt on the new
        // connection so helpers always use the current one.
        connection?.Close();
        connection = SQL_Main.Open(file, string.Empty);
        return command = new SQLiteCommand(connection);
    }

    private object Scalar(string sql)
    {
        // Parameters are cleared because the same command object is shared by these helpers and
        // the library calls.
        command.Parameters.Clear();
        command.CommandText = sql;
        return command.ExecuteScalar();
    }

    /// <summary>
    /// Reads a table's version record by name, and fails the test, naming the table, when the
    /// record is missing.
    /// </summary>
    private int Version(string table)
    {
        var ds = new TabelleVersion { Name = table };
        Assert.True(Tabelle_Version.Select_Name(command, ref ds), table);
        return ds.Version;
    }

    public void Dispose()
    {
        connection?.Close();
        // ClearAllPools releases pooled handles to the file, so File.Delete is not blocked by a
        // connection that was closed but is still pooled.
        SQLiteConnection.ClearAllPools();
        File.Delete(file);
    }

    [Fact]
    public void CommittedTransactionStays_UncommittedIsRolledBack()
    {
        Assert.True(SQL_Main.CreateFile(file));
        Reopen();
        SQLiteTransaction transaction = null;
        // Transaction_Begin binds the command and transaction passed by ref. The create is
        // committed by SQL_Main.Transaction before Transaction_Close.
        Assert.True(SQL_Main.Transaction_Begin(connection, ref command, ref transaction));
        Assert.True(Tabelle_Version.Create(command));
        SQL_Main.Transaction(transaction);
        SQL_Main.Transaction_Close(command, transaction);

        // A fresh command for the second transaction, which is closed without a commit, so its
        // NOT_KEPT row must be rolled back.
        command = new SQLiteCommand(connection);
        Assert.True(SQL_Main.Transaction_Begin(connection, ref command, ref transaction));
        Assert.True(Tabelle_Version.SetFirst(command, "NOT_KEPT"));
        SQL_Main.Transaction_Close(command, transaction);
        Assert.True(SQL_Main.Close(connection));

        Reopen();
        // After reopening, the committed version table exists but the uncommitted row does not;
        // dropping GLOBAL_VERSION then makes the check false.
        Assert.True(Tabelle_Version.Check_TabelleGlobalVersion(command));
        var gone = new TabelleVersion { Name = "NOT_KEPT" };
        Assert.False(Tabelle_Version.Select_Name(command, ref gone));
        Assert.True(SQL_Main.Table_Drop(command, "GLOBAL_VERSION"));
        Assert.False(Tabelle_Version.Check_TabelleGlobalVersion(command));
    }

    [Fact]
    public void NewFileGetsEveryTableAndView_WithCurrentVersions()
    {
        OpenNew();
        string[] tables =
        {
            "GLOBAL_VERSION", "GLOBAL_GROUPS", "GLOBAL_COMPUTER", "GLOBAL_COMPUTER2", "GLOBAL_PCW_PASSWORD", "GLOBAL_OS",
            "GLOBAL_LOG_CHANGE", "GLOBAL_WINREG", "GLOBAL_MASTER", "GLOBAL_LIZENZ", "GLOBAL_LOGON", "OSD_GLOBAL",
            "OSD_WINIMAGE_INFO", "OSD_SYSTEM", "OSD_EINSTELLUNGEN", "DKI_PAKET", "DKI_PAKET_PLATZHALTER",
            "DKI_COMPUTER_PAKETEINSTELLUNG", "QUATEREX_ROLLE", "QUATEREX_ROLLE_PAKETE", "QUATEREX_ROLLE_AUSWAHL",
            "QUATEREX_ZGRUPPE_COMPUTER", "DKI_AUFTRAG", "DKI_ROLLE_COMPUTER_PAKET", "QUATEREX_ROLLE_PAKET_INSTALL",
        };
        foreach (var t in tables)
        {
            // sqlite_master lists tables and views alike. Each name must appear once there and
            // have a version record of at least 1.
            Assert.Equal(1L, Scalar($"SELECT count(*) FROM sqlite_master WHERE name='{t}'"));
            Assert.True(Version(t) >= 1, t);
        }
        // The versions Update.Main treats as current, so it changed nothing.
        Assert.Equal(2, Version("GLOBAL_VERSION"));
        Assert.Equal(7, Version("OSD_EINSTELLUNGEN"));
        Assert.Equal(7, Version("GLOBAL_COMPUTER2"));
        Assert.Equal(2, Version("DKI_PAKET"));
    }

    [Fact]
    public void ExistingFileIsOnlyUpdated_NotCreatedAgain()
    {
        OpenNew();
        // Row 0 of the master table and a licence row are changed before the second sync.
        Assert.True(Tabelle_Master_Global.Update(command, new TabelleMaster { IDX = 0, Name = "server1", Port = "1234" }));
        Assert.True(Tabelle_Lizenz_Global.Insert(command, new TabelleLizenz { Name = "a.lic" }));
        connection.Close();

        // Running the sync again on the existing file must keep both changes.
        Assert.True(DB_Syncron.Syncron_TestFirst_Main(file, string.Empty, false, false));
        Reopen();
        // A second Create would have reset row 0 to the defaults.
        var master = new TabelleMaster { IDX = 0 };
        Assert.True(Tabelle_Master_Global.Select_Idx(command, ref master));
        Assert.Equal("server1", master.Name);
        var lizenz = new TabelleLizenz { Name = "a.lic" };
        Assert.True(Tabelle_Lizenz_Global.Select_Name(command, ref lizenz));
    }

    [Fact]
    public void SettingsOfVersion4_MoveToTheNewTable()
    {
        OpenNew();
        // The x64 system that the old settings row refers to through IDX_System 1.
        Assert.True(Tabelle_DKB_System.Insert(command, new TabelleDkbSystem { Windows_Version = "10", Windows_Architektur = "x64" }));
        // Dropping the current table and creating the old one with a single row makes the file
        // look like a version 4 database.
        Scalar("DROP TABLE OSD_EINSTELLUNGEN");
        // The old table as it was before the columns Update adds to it.
        Scalar(@"CREATE TABLE DKI_DKB_EINSTELLUNGEN (IDX INTEGER PRIMARY KEY, Name TEXT, Image_Ordner TEXT, IDX_System INTEGER,
                   WindowsReg_Key TEXT, WindowsReg_Besitzer TEXT, WindowsReg_Organisation TEXT, IDX_Benutzer_Admin INTEGER,
                   IDX_Benutzer_DKI INTEGER, IDX_Gruppe INTEGER, IDX_PCW_Kennwort INTEGER, PartitionC_Groesse INTEGER,
                   PartitionC_Name TEXT, PartitionD_Name TEXT, PcName_Individuell INTEGER, PcName_Stamm TEXT,
                   Desktop_Computer INTEGER, Desktop_Benutzerdateien INTEGER, Desktop_Netzwerk INTEGER, Desktop_Papierkorb INTEGER,
                   Desktop_Systemsteuerung INTEGER, EigeneDateien_Umlenken INTEGER, AdminKonto_Aktivieren INTEGER, PCW_Setupverzeichnis TEXT);
                 INSERT INTO DKI_DKB_EINSTELLUNGEN VALUES (5, 'Raum1', 'img', 1, 'KEY-1', 'Owner', 'Org', 2, 3, 4, 5, 40,
                   'C', 'D', 1, 'PC', 1, 0, 1, 0, 1, 0, 1, 'setup')");
        // Version 4 for OSD_EINSTELLUNGEN is what this test relies on to make Update.Main move the
        // settings.
        Assert.True(Tabelle_Version.Update(command, new TabelleVersion { Name = "OSD_EINSTELLUNGEN", VersionAC = 0, Version = 4 }));
        connection.Close();

        // Install options and setup paths handed to the migration. Only the x64 path is expected
        // in the migrated row, which matches the system's architecture.
        var update = new SQL_Library.Typ.Update
        {
            dkb_guardInstall = true, dkb_dkiInstall = true, dkb_windowsArchitektur_x64 = "x64",
            dkb_SetupPathGuard_x64 = "/guard/x64/setup.exe", dkb_SetupPathGuard_x86 = "/guard/x86/setup.exe",
            dkb_dateinameLizenz = "guard.lic",
        };
        Assert.True(SQL_Library.Update.Main(file, string.Empty, ref update));
        // The migration reports back through the ref argument, and dkb_Hinweis must be set.
        Assert.True(update.dkb_Hinweis);

        Reopen();
        // Afterwards the old table is gone and the version is 7.
        Assert.Equal(0L, Scalar("SELECT count(*) FROM sqlite_master WHERE name='DKI_DKB_EINSTELLUNGEN'"));
        Assert.Equal(7, Version("OSD_EINSTELLUNGEN"));
        var list = new List<TabelleDkbEinstellungen>();
        Assert.True(Tabelle_DKB_Einstellungen.Select_All(command, ref list));
        var ds = Assert.Single(list);
        Assert.Equal("Raum1", ds.Name);
        Assert.Equal(40, ds.PartitonC_Groesse);
        Assert.Equal(-1, ds.IDX_Benutzer_Standard);   // column the old table lacked
        // Integer 1 columns read as true; the two install flags come from the update options.
        Assert.True(ds.PcName_Individuell && ds.Guard_Install && ds.DKI_Install);
        // The old PCW_Setupverzeichnis value 'setup' ends up in Guard_Setupverzeichnis.
        Assert.Equal("setup", ds.Guard_Setupverzeichnis);
        Assert.Equal("/guard/x64/setup.exe", ds.Guard_SetupPathX64);
        // The registry key, owner and organisation move into their own row, linked through
        // IDX_WinReg.
        var winReg = new TabelleWinReg { IDX = ds.IDX_WinReg };
        Assert.True(Tabelle_WinReg_Global.Select_Idx(command, ref winReg));
        Assert.Equal("KEY-1", winReg.Key);
        Assert.Equal("Org", winReg.Organsiation);
        // The system of the row is x64, so the licence sits beside the x64 setup.
        var lizenz = new TabelleLizenz { IDX = ds.IDX_Lizenz };
        Assert.True(Tabelle_Lizenz_Global.Select_Idx(command, ref lizenz));
        // The licence name is the directory of dkb_SetupPathGuard_x64 joined with
        // dkb_dateinameLizenz.
        Assert.Equal(Path.Combine("/guard/x64", "guard.lic"), lizenz.Name);
    }

    [Fact]
    public void WithoutSetupPaths_SettingsStillMigrate()
    {
        OpenNew();
        // A version 6 settings row with system 1, migrated by the overload that takes no options
        // and so gets no setup paths.
        Assert.True(Tabelle_DKB_Einstellungen.Insert(command, new TabelleDkbEinstellungen { Name = "x", IDX_System = 1 }));
        Assert.True(Tabelle_Version.Update(command, new TabelleVersion { Name = "OSD_EINSTELLUNGEN", Version = 6 }));
        connection.Close();

        Assert.True(SQL_Library.Update.Main(file, string.Empty));
        Reopen();
        var list = new List<TabelleDkbEinstellungen>();
        Assert.True(Tabelle_DKB_Einstellungen.Select_All(command, ref list));
        Assert.Equal(0, list[0].IDX_Lizenz);   // the empty licence row 0
        Assert.Equal(7, Version("OSD_EINSTELLUNGEN"));
    }

    [Fact]
    public void OldComputer2AndGroupTables_GetTheirColumns()
    {
        OpenNew();
        // Both tables are recreated with their old columns only; group row 3 has no parent column.
        Scalar(@"DROP TABLE GLOBAL_COMPUTER2; CREATE TABLE GLOBAL_COMPUTER2 (IDX INTEGER, GUID_Last_Auftrag TEXT, INI_Datei TEXT,
                   INI_Datei_lastChange TEXT, Status_Auftrag TEXT, IDX_GLOBAL_GROUPS_TEST_CHANGE INTEGER, IDX_WIN_REG INTEGER, IDX_LIZENZ INTEGER);
                 DROP TABLE GLOBAL_GROUPS; CREATE TABLE GLOBAL_GROUPS (IDX INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT);
                 INSERT INTO GLOBAL_GROUPS (IDX, Name) VALUES (3, 'A.B')");
        // Version 1 for both is what this test relies on to make Update.Main add the missing
        // columns.
        Assert.True(Tabelle_Version.Update(command, new TabelleVersion { Name = "GLOBAL_COMPUTER2", Version = 1 }));
        Assert.True(Tabelle_Version.Update(command, new TabelleVersion { Name = "GLOBAL_GROUPS", Version = 1 }));
        connection.Close();

        Assert.True(SQL_Library.Update.Main(file, string.Empty));
        Reopen();
        Assert.Equal(7, Version("GLOBAL_COMPUTER2"));
        Assert.Equal(2, Version("GLOBAL_GROUPS"));
        // Writing and reading columns the old table lacked proves they now exist, with version 7
        // recorded.
        var pc = new TabelleComputer { IDX = 9, MAC_Default = "aa", Check = true, IDX_LOGON_STANDARDBENUTZER = 4 };
        Assert.True(Tabelle_Computer2_Global.Insert(command, pc));
        var back = new TabelleComputer { IDX = 9 };
        Assert.True(Tabelle_Computer2_Global.Select_IDX(command, ref back));
        Assert.Equal("aa", back.MAC_Default);
        Assert.True(back.Check);
        var group = new TabelleGruppe { IDX = 3 };
        Assert.True(Tabelle_Gruppe_Global.Select_IDX(command, ref group));
        Assert.Equal("A.B", group.Name);
        // The added parent column gives the existing row -1.
        Assert.Equal(-1, group.IDX_PARENTS);
    }

    [Fact]
    public void Groups_RoundTrip_AndReReadRowsEqualListedOnes()
    {
        OpenNew();
        // HDG_ID 4000000000 is above int.MaxValue (2147483647) but below uint.MaxValue, so the
        // round trip shows the id is kept without sign loss.
        Assert.True(Tabelle_Gruppe_Global.Insert(command, new TabelleGruppe { NameShow = "B", HDG_ID = 4000000000, HDG_ID_PARENTS = 7 }));
        var room = new TabelleGruppe { HDG_ID = 4000000000 };
        Assert.True(Tabelle_Gruppe_Global.Select_HDG_ID(command, ref room));
        Assert.Equal("B", room.NameShow);
        Assert.Equal(7u, room.HDG_ID_PARENTS);

        room.Name = "A.B";
        room.IDX_PARENTS = 0;
        Assert.True(Tabelle_Gruppe_Global.Update(command, room));
        var list = new List<TabelleGruppe>();
        Assert.True(Tabelle_Gruppe_Global.Select_All(command, ref list));
        Assert.Equal(2, list.Count);   // with the seed row 0
        var byName = new TabelleGruppe { NameShow = "B" };
        Assert.True(Tabelle_Gruppe_Global.Select_NameShow(command, ref byName));
        // Remove uses TabelleGruppe equality, so the row read by show name must equal the same row
        // from Select_All; only seed row 0 is left.
        Assert.True(list.Remove(byName));   // MiriLia removes matched rooms this way
        Assert.Equal(0, Assert.Single(list).IDX);

        // Delete_hdgID takes the id as text; afterwards the room is no longer found by its IDX.
        Assert.True(Tabelle_Gruppe_Global.Delete_hdgID(command, "4000000000"));
        var none = new TabelleGruppe { IDX = room.IDX };
        Assert.False(Tabelle_Gruppe_Global.Select_IDX(command, ref none));
        Assert.True(Tabelle_Gruppe_Global.Delete_IDX(command, 0));
        Assert.False(Tabelle_Gruppe_Global.Select_NameShow(command, ref none));
    }

    [Fact]
    public void Computers_InsertedIntoBothTablesUnderOneIdx_UpdatedAndDeleted()
    {
        OpenNew();
        var pc = new TabelleComputer { Name = "PC1", MAC_Adresse = "00:11", IDX_GLOBAL_GROUPS = 0 };
        // Insert returns the new IDX through ref; the two computers must get different IDXs.
        Assert.True(Tabelle_Main_Computer.Insert(command, ref pc));
        var pc2 = new TabelleComputer { Name = "PC2" };
        Assert.True(Tabelle_Main_Computer.Insert(command, ref pc2));
        Assert.NotEqual(pc.IDX, pc2.IDX);

        var global = new TabelleComputer { Name = "PC2" };
        Assert.True(Tabelle_Computer_Global.Select_Name(command, ref global));
        Assert.Equal(pc2.IDX, global.IDX);
        var dki = new TabelleComputer { IDX = pc2.IDX };
        Assert.True(Tabelle_Computer2_Global.Select_IDX(command, ref dki));
        // The computer's second-table row starts with IDX_LIZENZ -1.
        Assert.Equal(-1, dki.IDX_LIZENZ);

        global.MAC_Adresse = "22:33";
        Assert.True(Tabelle_Computer_Global.Update(command, global));
        var list = new List<TabelleComputer>();
        Assert.True(Tabelle_Computer_Global.Select_All(command, ref list));
        // list.Remove finds the updated row by value equality, which leaves PC1 with its MAC
        // unchanged.
        Assert.True(list.Remove(global));
        Assert.Equal("00:11", Assert.Single(list).MAC_Adresse);

        // The two tables are deleted from separately, and both rows must be gone.
        Assert.True(Tabelle_Computer_Global.Delete_Idx(command, pc2.IDX));
        Assert.True(Tabelle_Computer2_Global.Delete_Idx(command, pc2.IDX));
        Assert.False(Tabelle_Computer_Global.Select_Name(command, ref global));
        Assert.False(Tabelle_Computer2_Global.Select_IDX(command, ref dki));
    }

    [Fact]
    public void ComputerUpdateFromDataRow_WritesTheRowsOwnIdx()
    {
        OpenNew();
        var a = new TabelleComputer { Name = "A" };
        var b = new TabelleComputer { Name = "B" };
        Assert.True(Tabelle_Main_Computer.Insert(command, ref a));
        Assert.True(Tabelle_Main_Computer.Insert(command, ref b));
        var table = new DataTable();
        // B's row is read into a DataTable, so Update receives a DataRow carrying B's own IDX. A's
        // Beschreibung must stay the empty string.
        new SQLiteDataAdapter("SELECT * FROM GLOBAL_COMPUTER WHERE Name='B'", connection).Fill(table);
        table.Rows[0]["Beschreibung"] = "changed";
        Assert.True(Tabelle_Computer_Global.Update(command, table.Rows[0]));
        Assert.Equal("changed", Scalar("SELECT Beschreibung FROM GLOBAL_COMPUTER WHERE Name='B'"));
        Assert.Equal("", Scalar("SELECT Beschreibung FROM GLOBAL_COMPUTER WHERE Name='A'"));

        // A DKI row written back from a DataRow keeps its computer's IDX.
        var dkiTable = new DataTable();
        new SQLiteDataAdapter("SELECT * FROM GLOBAL_COMPUTER2 WHERE IDX=" + b.IDX, connection).Fill(dkiTable);
        // B's second-table row is deleted and inserted again from the saved DataRow, and it must
        // be found under b.IDX once more.
        Assert.True(Tabelle_Computer2_Global.Delete_Idx(command, b.IDX));
        Assert.True(Tabelle_Computer2_Global.Insert(command, dkiTable.Rows[0]));
        var dki = new TabelleComputer { IDX = b.IDX };
        Assert.True(Tabelle_Computer2_Global.Select_IDX(command, ref dki));
    }

    [Fact]
    public void Package_RoundTripByFileName_AndItsDeleteRemovesItsJobs()
    {
        OpenNew();
        var paket = new TabellePaket
        {
            ID = "P1", Name = "Editor", Version = "1.2", Creator = "me", DateiName = "editor.zip", Uninstall = true,
            Konfigurationspaket = true, ReturCodeOK = 3010, Prioritaet = 3, Datum = new DateTime(2024, 5, 6), Hiweis = "text",
            PaketIni = "[PACKET]\r\nID=P1\r\n",
        };
        // Every field, including the date and the ini text, must read back equal when looked up by
        // file name.
        Assert.True(Tabelle_Paket_DKI.Insert(command, paket));
        var back = new TabellePaket { DateiName = "editor.zip" };
        Assert.True(Tabelle_Paket_DKI.Select_Dateiname(command, ref back));
        Assert.Equal(paket, back);
        var missing = new TabellePaket { DateiName = "other.zip" };
        Assert.False(Tabelle_Paket_DKI.Select_Dateiname(command, ref missing));

        // A job for package 1 is added; deleting package row 1 must leave no job rows behind.
        Scalar("INSERT INTO DKI_AUFTRAG (IDX_COMPUTER, IDX_PAKET) VALUES (1, 1)");
        Scalar("DELETE FROM DKI_PAKET WHERE IDX = 1");
        Assert.Equal(0L, Scalar("SELECT count(*) FROM DKI_AUFTRAG"));
    }

    [Fact]
    public void RolePlanning_WritesJobsFromTheView()
    {
        OpenNew();
        Assert.True(Tabelle_Paket_DKI.Insert(command, new TabellePaket { ID = "P1", Name = "Editor", DateiName = "e.zip" }));
        // Computers 1 (selected) and 2 (not selected) in group 10; role 1 has package 1, wanted by group 10.
        Scalar(@"INSERT INTO GLOBAL_COMPUTER2 (IDX, Auswahl) VALUES (1, 1), (2, 0);
                 INSERT INTO QUATEREX_ZGRUPPE_COMPUTER (IDX_ZUGRUPPE, IDX_COMPUTER) VALUES (10, 1), (10, 2);
                 INSERT INTO QUATEREX_ROLLE_PAKETE (IDX, IDX_ROLLE, IDX_PAKET) VALUES (1, 1, 1);
                 INSERT INTO QUATEREX_ROLLE_AUSWAHL (IDX_ROLLE_PAKET, IDX_ZUGRUPPE, SOLL) VALUES (1, 10, 1)");

        // The Update runs first; the Join then writes a job only for the selected computer 1, from
        // role 1's package.
        Assert.True(Tabelle_Auftrag.SetPlanungSoll_Install_Update(command, 1));
        Assert.True(Tabelle_Auftrag.SetPlanungSoll_Install_Join(command, 1));
        Assert.Equal(1L, Scalar("SELECT count(*) FROM DKI_AUFTRAG"));
        // The concatenation packs computer, package, planned flag, ID and name into one value:
        // 1|1|1|P1|Editor.
        Assert.Equal("1|1|1|P1|Editor", Scalar("SELECT IDX_COMPUTER||'|'||IDX_PAKET||'|'||PLANUNG_SOLL||'|'||ID||'|'||PAKETNAME FROM DKI_AUFTRAG"));
        // A second run adds nothing.
        Assert.True(Tabelle_Auftrag.SetPlanungSoll_Install_Join(command, 1));
        Assert.Equal(1L, Scalar("SELECT count(*) FROM DKI_AUFTRAG"));

        // The group no longer wants the package: unplanned, then the unplanned mode-0 job goes.
        Scalar("UPDATE QUATEREX_ROLLE_AUSWAHL SET SOLL = 0");
        Assert.True(Tabelle_Auftrag.SetPlanungSoll_Deinstall_Update(command, 1));
        Assert.Equal(0L, Convert.ToInt64(Scalar("SELECT PLANUNG_SOLL FROM DKI_AUFTRAG")));
        Assert.True(Tabelle_Auftrag.Delete_Planung0Mode0(command));
        Assert.Equal(0L, Scalar("SELECT count(*) FROM DKI_AUFTRAG"));
    }

    [Fact]
    public void JobUpdateFromDataRow_WritesOnlyItsOwnRow()
    {
        OpenNew();
        // Two jobs in mode 2; only the one for computer 2 is edited through a DataRow.
        Scalar("INSERT INTO DKI_AUFTRAG (IDX_COMPUTER, IDX_PAKET, MODE) VALUES (1, 1, 2), (2, 1, 2)");
        var table = new DataTable();
        new SQLiteDataAdapter("SELECT * FROM DKI_AUFTRAG WHERE IDX_COMPUTER = 2", connection).Fill(table);
        table.Rows[0]["PLANUNG_SOLL"] = 1;
        table.Rows[0]["PAKETNAME"] = "Editor";
        Tabelle_Auftrag.Update(connection, table.Rows[0]);
        // Ordered by IDX, the first row keeps 0 and the second gets 1, giving 0|1.
        Assert.Equal("0|1", Scalar("SELECT group_concat(PLANUNG_SOLL, '|') FROM (SELECT PLANUNG_SOLL FROM DKI_AUFTRAG ORDER BY IDX)"));
        DataTable install = null;
        // The view then lists exactly one row, the edited job, with its PAKETNAME.
        Assert.True(View_Rolle_Paket_Install.SelectAll(connection, ref install));
        Assert.Equal("Editor", Assert.Single(install.Rows.Cast<DataRow>())["PAKETNAME"]);
    }

    [Fact]
    public void ChangeMarker_SetAndClearedBesideTheProgram()
    {
        // The marker sits beside the entry program, which a test runner does not have: a small
        // program calls the library in its own AppDomain.
        var dir = Path.GetDirectoryName(typeof(SQL_Main).Assembly.Location);
        var exe = Path.Combine(dir, "ChangeMarker.exe");
        // Compiles into the library's folder a one-class executable that references the library.
        // It returns 1 when the called marker function returns true.
        var parameters = new System.CodeDom.Compiler.CompilerParameters(new[] { typeof(SQL_Main).Assembly.Location }, exe) { GenerateExecutable = true };
        var compiled = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
            "class P { static int Main(string[] a) { return (a[0] == \"set\" ? SQL_Library.SQL_Main.Change_Set() : SQL_Library.SQL_Main.Change_Clear()) ? 1 : 0; } }");
        Assert.False(compiled.Errors.HasErrors);
        // With the library's folder as ApplicationBase, the compiled program runs as the entry
        // assembly there.
        var domain = AppDomain.CreateDomain("program", null, new AppDomainSetup { ApplicationBase = dir });
        // The marker file is expected in that folder.
        var marker = Path.Combine(dir, "QUATEREX-FTP.change");
        try
        {
            Assert.Equal(1, domain.ExecuteAssembly(exe, new[] { "set" }));
            Assert.True(File.Exists(marker));
            Assert.Equal(1, domain.ExecuteAssembly(exe, new[] { "clear" }));
            Assert.False(File.Exists(marker));
            // Clearing a marker that is already gone still returns true.
            Assert.Equal(1, domain.ExecuteAssembly(exe, new[] { "clear" }));
        }
        finally
        {
            AppDomain.Unload(domain);
        }
    }
}
