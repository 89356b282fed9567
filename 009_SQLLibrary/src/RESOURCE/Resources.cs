/*
 * Holds, as string constants, the names of the local SQLite database's tables and columns, plus
 * SQL type names and two default values. The table classes splice these into their statements with
 * string.Format. Tabelle_Gruppe_Global and Tabelle_DKB_Einstellungen build their CREATE, ALTER,
 * INSERT, UPDATE, SELECT and DELETE text from these values and read result columns by the same
 * names. A file's columns and the code meet only through these strings. Because the values are
 * const, they are copied into each calling assembly at compile time, so callers in other
 * assemblies keep the old text until they are rebuilt.
 */
namespace SQL_Library.RESOURCE
{
    // Names of the tables, columns and SQL types of the local database. Where the code names one
    // table or column through two constants (here and in Const), both hold the same value.

    public static class Resource_Tabellen
    {
        /// <summary>
        /// Name of the version table; Create_All creates it before every other table.
        /// </summary>
        public const string Tabelle00_GLOBAL_VERSION = "GLOBAL_VERSION";
        /// <summary>
        /// Tabelle_Gruppe_Global uses this as its table name. Renaming it makes Create build a
        /// second, empty table in an existing file, because CREATE TABLE IF NOT EXISTS no longer
        /// finds the old one.
        /// </summary>
        public const string Tabelle01_GLOBAL_GROUPS = "GLOBAL_GROUPS";
        public const string Tabelle02_GLOBAL_COMPUTER = "GLOBAL_COMPUTER";
        public const string Tabelle02_GLOBAL_COMPUTER2 = "GLOBAL_COMPUTER2";
        public const string Tabelle03_GLOBAL_PCW_PASSWORD = "GLOBAL_PCW_PASSWORD";
        public const string Tabelle04_GLOBAL_OS = "GLOBAL_OS";
        public const string Tabelle05_GLOBAL_LIZENZ = "GLOBAL_LIZENZ";
        public const string Tabelle05_GLOBAL_LOGON = "GLOBAL_LOGON";
        public const string Tabelle05_GLOBAL_LOG_CHANGE = "GLOBAL_LOG_CHANGE";
        public const string Tabelle05_GLOBAL_MASTER = "GLOBAL_MASTER";
        public const string Tabelle05_GLOBAL_WINREG = "GLOBAL_WINREG";
        public const string Tabelle11_OSD_GLOBAL = "OSD_GLOBAL";
        public const string Tabelle13_OSD_SYSTEM = "OSD_SYSTEM";
        public const string Tabelle13_OSD_WINIMAGE_INFO = "OSD_WINIMAGE_INFO";
        // The settings table before version 5, and the one that replaced it.
        public const string Tabelle14_DKI_DKB_EINSTELLUNGEN = "DKI_DKB_EINSTELLUNGEN";
        /// <summary>
        /// Tabelle_DKB_Einstellungen uses this in Create, Insert, Update and Select_All. Only its
        /// Colum_ADD takes the table name from the caller, so only Colum_ADD can also reach the old
        /// table.
        /// </summary>
        public const string Tabelle14_OSD_EINSTELLUNGEN = "OSD_EINSTELLUNGEN";
        public const string Tabelle19_DKI_PAKET = "DKI_PAKET";
        public const string Tabelle34_DKI_PAKET_PLATZHALTER = "DKI_PAKET_PLATZHALTER";
        public const string Tabelle35_DKI_COMPUTER_PAKETEINSTELLUNG = "DKI_COMPUTER_PAKETEINSTELLUNG";
    }

    /// <summary>
    /// Tabelle_Gruppe_Global.Create turns Version02 into the number 2 and passes it to
    /// Tabelle_Version.SetFirst. A value that is not a whole number makes Convert.ToInt32 throw,
    /// and Create then returns false after the table has already been built.
    /// </summary>
    public static class Resource_Tabelle_Version
    {
        // Current version of the group table; read with Convert.ToInt32.
        public const string Version02 = "2";
    }

    /// <summary>
    /// SQLite accepts any declared type name. INTEGER gives integer affinity, and BOOLEAN, which is
    /// not one of SQLite's own names, gets numeric affinity, so 0/1 flags are stored as numbers
    /// either way.
    /// </summary>
    public static class Resource_Main
    {
        /// <summary>
        /// Tabelle_DKB_Einstellungen.Create gives this type to every felder column whose index is
        /// not in its text list, the 0/1 flags included.
        /// </summary>
        public const string DataTyp_Zahl = "INTEGER";
        public const string DataTyp_Text = "TEXT";
        public const string DataTyp_JaNein = "BOOLEAN";
        /// <summary>
        /// Both defaults are kept as text; the port is a string, so a caller that needs a number
        /// must parse it.
        /// </summary>
        public const string String12_MasterDienstPC_Default = "localhost";
        public const string String13_MasterPort_Default = "25652";
    }

    /// <summary>
    /// Different tables share values such as IDX or Name; that is harmless because every statement
    /// names its table. Within one table the names must differ, or CREATE TABLE fails on a
    /// duplicate column.
    /// </summary>
    public static class Resource_FeldnameGlobal
    {
        public const string Version00_Name = "Name";
        public const string Version01_Version = "Version";
        public const string Version02_Version1 = "Version1";
        public const string Version03_LastChange = "LastChange";
        public const string Version04_Info = "Info";

        /// <summary>
        /// In Tabelle_Gruppe_Global, IDX is the autoincrement key, Name and NameShow are TEXT, and
        /// the other three are INTEGER. Get_Reader finds each column by these names, so the order
        /// of the columns in the file does not matter.
        /// </summary>
        public const string Group00_IDX = "IDX";
        public const string Group01_Name = "Name";
        public const string Group02_NameShow = "NameShow";
        public const string Group03_IDX_PARENTS = "IDX_PARENTS";
        public const string Group04_HDG_ID = "HDG_ID";
        public const string Group05_HDG_ID_PARENTS = "HDG_ID_PARENTS";

        public const string PCOS_01_IDX_GlobalComputer = "IDX_GlobalComputer";
        public const string PCOS_02_Name = "Name";

        public const string LogChange00_IDX = "IDX";
        public const string LogChange01_Tabelle = "Tabelle";
        public const string LogChange02_IDX_DATENSATZ = "IDX_DATENSATZ";
        public const string LogChange03_Aktion = "Aktion";
        public const string LogChange04_LastChange = "LastChange";

        public const string WinReg00_IDX = "IDX";
        public const string WinReg01_Key = "Key";
        public const string WinReg02_Besitzer = "Besitzer";
        public const string WinReg03_Organisation = "Organisation";

        public const string Master00_IDX = "IDX";
        public const string Master01_Name = "Name";
        public const string Master02_Port = "Port";

        public const string Lizenz00_IDX = "IDX";
        public const string Lizenz01_Name = "Name";
    }

    public static class Resource_Feldname_Computer
    {
        public const string F00_IDX = "IDX";
        public const string F01_Name = "Name";
        public const string F02_Beschreibung = "Beschreibung";
        public const string F03_MAC = "MAC";
        public const string F05_IDX_GLOBAL_GROUPS = "IDX_GLOBAL_GROUPS";
        public const string F06_IDX_GLOBAL_PCW_PWD = "IDX_GLOBAL_PCW_PWD";
        public const string F07_IDX_GLOBAL_LOGON_WIN = "IDX_GLOBAL_LOGON_WIN";
        public const string F08_IDX_GLOBAL_LOGON_REMOTE = "IDX_GLOBAL_LOGON_REMOTE";
        public const string F09_IDX_GLOBAL_SHARE = "IDX_GLOBAL_SHARE";
        public const string F19_IDX_WIN_REG = "IDX_WIN_REG";
    }

    public static class Resource_FeldnameDKI
    {
        // Columns of the computer2 table (the same columns as Const.DKI_ComputerFN).
        public const string Computer00_IDX = "IDX";
        public const string Computer09_INI_Datei = "INI_Datei";
        public const string Computer10_INI_Datei_lastChange = "INI_Datei_lastChange";
        public const string Computer11_GUID_Last_Auftrag = "GUID_Last_Auftrag";
        public const string Computer12_GUID2_Last_Auftrag = "GUID2_Last_Auftrag";
        public const string Computer13_Auswahl = "Auswahl";
        public const string Computer14_Status_Auftrag = "Status_Auftrag";
        public const string Computer15_IDX_GLOBAL_GROUPS_TEST_CHANGE = "IDX_GLOBAL_GROUPS_TEST_CHANGE";

        public const string ComputerPaketEinstellung00_IDX = "IDX";
        public const string ComputerPaketEinstellung01_IDX_Computer = "IDX_Computer";
        public const string ComputerPaketEinstellung02_IDX_Paket = "IDX_Paket";
        public const string ComputerPaketEinstellung03_IDX_Einstellung = "IDX_Einstellung";

        public const string PaketPlatzhalter00_IDX = "IDX";
        public const string PaketPlatzhalter01_ID = "ID";
        public const string PaketPlatzhalter02_Name = "Name";
        public const string PaketPlatzhalter03_Value = "Value";
    }

    /// <summary>
    /// The number in an Einstellung name is not the column's position: Tabelle_DKB_Einstellungen
    /// lists Einstellung10_IDX_WinReg fourth, right after Einstellung03, and appends Einstellung33
    /// after all the others.
    /// </summary>
    public static class Resource_FeldnameDKB
    {
        public const string Global05_Freigabe_Domäne = "Freigabe_Domäne";

        public const string System00_IDX = "IDX";
        public const string System01_IDX_WinImageInfo = "IDX_WinImageInfo";
        public const string System02_Windows_Version = "Windows_Version";
        public const string System03_Windows_Edition = "Windows_Edition";
        public const string System04_Windows_Architektur = "Windows_Architektur";

        public const string WinImageInfo00_IDX = "IDX";
        public const string WinImageInfo01_IDX_ImageOrdner = "IDX_ImageOrdner";
        public const string WinImageInfo02_IndexName = "IndexName";
        public const string WinImageInfo03_Name = "Name";
        public const string WinImageInfo04_Beschreibung = "Beschreibung";
        public const string WinImageInfo05_Version = "Version";
        public const string WinImageInfo06_Architektur = "Architektur";
        public const string WinImageInfo07_Show = "Show";

        // Settings columns; 04 (registration values) exists only in the old table, 10, 11,
        // 27, 28 and 35 only in the new one.
        public const string Einstellung00_IDX = "IDX";
        public const string Einstellung01_Name = "Name";
        public const string Einstellung02_Image_Ordner = "Image_Ordner";
        public const string Einstellung03_IDX_System = "IDX_System";
        /// <summary>
        /// None of the three 04 constants is in felder, so Insert, Update and Select_All of
        /// Tabelle_DKB_Einstellungen never touch these columns.
        /// </summary>
        public const string Einstellung04_WindowsReg_Key = "WindowsReg_Key";
        public const string Einstellung04_WindowsReg_Besitzer = "WindowsReg_Besitzer";
        public const string Einstellung04_WindowsReg_Organisation = "WindowsReg_Organisation";
        public const string Einstellung05_IDX_Benutzer_Admin = "IDX_Benutzer_Admin";
        public const string Einstellung06_IDX_Benutzer_Standard = "IDX_Benutzer_Standard";
        public const string Einstellung07_IDX_Benutzer_DKI = "IDX_Benutzer_DKI";
        public const string Einstellung08_IDX_Gruppe = "IDX_Gruppe";
        public const string Einstellung09_IDX_PCW_Kennwort = "IDX_PCW_Kennwort";
        public const string Einstellung10_IDX_WinReg = "IDX_WinReg";
        public const string Einstellung11_IDX_Master = "IDX_Master";
        /// <summary>
        /// Positions 10 to 14 hold the disk split and partition values. Positions 10, 11 and 13 are
        /// INTEGER and read as 0 when NULL; positions 12 and 14 are TEXT.
        /// </summary>
        public const string Einstellung12_Aufteilung_Festplatte = "Aufteilung_Festplatte";
        public const string Einstellung13_PartitionC_Groesse = "PartitionC_Groesse";
        public const string Einstellung14_PartitionC_Name = "PartitionC_Name";
        public const string Einstellung15_PartitionD_Groesse = "PartitionD_Groesse";
        public const string Einstellung16_PartitionD_Name = "PartitionD_Name";
        /// <summary>
        /// Position 15 is a 0/1 flag and position 16 (PcName_Stamm) is TEXT.
        /// </summary>
        public const string Einstellung17_PcName_Individuell = "PcName_Individuell";
        public const string Einstellung18_PcName_Stamm = "PcName_Stamm";
        public const string Einstellung19_Desktop_Computer = "Desktop_Computer";
        public const string Einstellung20_Desktop_Benutzerdateien = "Desktop_Benutzerdateien";
        public const string Einstellung21_Desktop_Netzwerk = "Desktop_Netzwerk";
        public const string Einstellung22_Desktop_Papierkorb = "Desktop_Papierkorb";
        public const string Einstellung23_Desktop_Systemsteuerung = "Desktop_Systemsteuerung";
        public const string Einstellung24_EigeneDateien_Umlenken = "EigeneDateien_Umlenken";
        public const string Einstellung25_AdminKonto_Aktivieren = "AdminKonto_Aktivieren";
        /// <summary>
        /// This and the next two constants sit at positions 24 to 26 of felder, the last TEXT
        /// columns of the settings table.
        /// </summary>
        public const string Einstellung26_PCW_Setupverzeichnis = "PCW_Setupverzeichnis";
        public const string Einstellung27_Guard_SetupPathX86 = "Guard_SetupPathX86";
        public const string Einstellung28_Guard_SetupPathX64 = "Guard_SetupPathX64";
        public const string Einstellung29_PCW_Schutz = "PCW_Schutz";
        public const string Einstellung30_DKD_Install = "DKD_Install";
        public const string Einstellung31_IDX_LogonDomain = "IDX_LogonDomain";
        public const string Einstellung32_Guard_Install = "Guard_Install";
        public const string Einstellung33_System_Check = "System_Check";
        public const string Einstellung34_DKI_Install = "DKI_Install";
        public const string Einstellung35_IDX_Lizenz = "IDX_Lizenz";
    }
}
