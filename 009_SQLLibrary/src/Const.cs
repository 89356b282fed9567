/*
 * Collects the table and column names that the SQL text is built from, as compile-time string
 * constants grouped by table. Many values come from the RESOURCE classes, so by C# rules those
 * members must be const themselves. Several constants alias others, so two names can denote the
 * same table or column, and changing one source value renames every alias at once. Two enums hold
 * per-table numbers, the first version number (equal to the column count) and the current schema
 * version. Tabelle_Version holds the info texts written with a table's current version.
 */
using SQL_Library.RESOURCE;

namespace SQL_Library.Const
{
    // Table and column names used by the SQL text. Tables and columns that also have a name in
    // RESOURCE, or a second name here, take that same value.

    public static class Sqlite
    {
        /// <summary>
        /// SQLite type names; in column declarations they give integer and text affinity.
        /// </summary>
        public const string INTEGER = "INTEGER";
        public const string TEXT = "TEXT";
    }

    public static class TabelleSql
    {
        /// <summary>
        /// GLOBAL_COMPUTER and GLOBAL_COMPUTER2 are separate resource entries, and each constant
        /// below that aliases one of them follows its value.
        /// </summary>
        public const string GLOBAL_COMPUTER = Resource_Tabellen.Tabelle02_GLOBAL_COMPUTER;
        public const string GLOBAL_COMPUTER2 = Resource_Tabellen.Tabelle02_GLOBAL_COMPUTER2;
        /// <summary>
        /// DKI_COMPUTER is the same table as GLOBAL_COMPUTER2, so SQL built with either name
        /// addresses one table.
        /// </summary>
        public const string DKI_COMPUTER = GLOBAL_COMPUTER2;
        public const string DKI_DKB_SYSTEM = Resource_Tabellen.Tabelle13_OSD_SYSTEM;
        public const string DKI_AUFTRAG = "DKI_AUFTRAG";
        /// <summary>
        /// QUATEREX_AUFTRAG and QUATEREX_ROLLE_COMPUTER_PAKET reuse the DKI literals, and
        /// QUATEREX_PAKET takes the DKI package table from the resources; the remaining QUATEREX
        /// tables have names of their own.
        /// </summary>
        public const string QUATEREX_AUFTRAG = DKI_AUFTRAG;
        public const string DKI_ROLLE_COMPUTER_PAKET = "DKI_ROLLE_COMPUTER_PAKET";
        public const string QUATEREX_ROLLE_COMPUTER_PAKET = DKI_ROLLE_COMPUTER_PAKET;
        public const string QUATEREX_PAKET = Resource_Tabellen.Tabelle19_DKI_PAKET;
        public const string QUATEREX_GLOBAL = "QUATEREX_GLOBAL";
        public const string QUATEREX_ROLLE = "QUATEREX_ROLLE";
        public const string QUATEREX_ROLLE_PAKETE = "QUATEREX_ROLLE_PAKETE";
        public const string QUATEREX_ROLLE_AUSWAHL = "QUATEREX_ROLLE_AUSWAHL";
        public const string QUATEREX_ZGRUPPE_COMPUTER = "QUATEREX_ZGRUPPE_COMPUTER";
        public const string QUATEREX_ROLLE_PAKET_INSTALL = "QUATEREX_ROLLE_PAKET_INSTALL";
    }

    public static class Global_ComputerFN
    {
        public const string IDX = Resource_Feldname_Computer.F00_IDX;
        public const string NAME = Resource_Feldname_Computer.F01_Name;
    }

    public static class DKI_ComputerFN
    {
        public const string IDX = Resource_FeldnameDKI.Computer00_IDX;
        public const string GUID_LAST_AUFTRAG = Resource_FeldnameDKI.Computer11_GUID_Last_Auftrag;
        public const string GUID2_LAST_AUFTRAG = Resource_FeldnameDKI.Computer12_GUID2_Last_Auftrag;
        public const string INI_DATEI = Resource_FeldnameDKI.Computer09_INI_Datei;
        public const string INI_DATEI_LASTCHANGE = Resource_FeldnameDKI.Computer10_INI_Datei_lastChange;
        /// <summary>
        /// TRIGGER_AUFTRAG takes the resource entry for column 14, whose resource name differs from
        /// this constant's name.
        /// </summary>
        public const string TRIGGER_AUFTRAG = Resource_FeldnameDKI.Computer14_Status_Auftrag;
        public const string IDX_GLOBAL_GROUPS_TEST_CHANGE = Resource_FeldnameDKI.Computer15_IDX_GLOBAL_GROUPS_TEST_CHANGE;
        /// <summary>
        /// MAC_DEFAULT, IDX_LOGON_STANDARDBENUTZER and IDX_LIZENZ are plain literals, while the
        /// other columns here come from Resource_FeldnameDKI, so a rename in the resources reaches
        /// only those others.
        /// </summary>
        public const string MAC_DEFAULT = "MAC_DEFAULT";
        public const string IDX_LOGON_STANDARDBENUTZER = "IDX_LOGON_STANDARDBENUTZER";
        public const string AUSWAHL = Resource_FeldnameDKI.Computer13_Auswahl;
        public const string IDX_LIZENZ = "IDX_LIZENZ";
    }

    public static class QUATEREX_ComputerFN
    {
        /// <summary>
        /// Only re-exports two DKI_ComputerFN columns, so these names address the same columns as
        /// the DKI constants.
        /// </summary>
        public const string IDX = DKI_ComputerFN.IDX;
        public const string AUSWAHL = DKI_ComputerFN.AUSWAHL;
    }

    public static class Global_PcwPwd_FN
    {
        /// <summary>
        /// The literal "IDX" recurs in several classes, and each is its own constant, so changing
        /// one leaves the others untouched.
        /// </summary>
        public const string IDX = "IDX";
        public const string PASSWORD = "PASSWORD";
    }

    public static class Global_Logon_FN
    {
        public const string IDX = "IDX";
        public const string USER = "USER";
        public const string PASSWORD = "PASSWORD";
        public const string DOMAIN = "DOMAIN";
    }

    public static class dkbGlobalFN
    {
        public const string IDX = "IDX";
        public const string FREIGABE_NAME = "FREIGABE_NAME";
        public const string FREIGABE_BENUTZER = "FREIGABE_BENUTZER";
        public const string FREIGABE_KENNWORT = "FREIGABE_KENNWORT";
        /// <summary>
        /// Both the identifier and its resource entry contain a non-ASCII letter; the column name
        /// used in SQL is whatever that entry holds.
        /// </summary>
        public const string FREIGABE_DOMÄNE = Resource_FeldnameDKB.Global05_Freigabe_Domäne;
        public const string IDX_LAST_SYSTEM = "IDX_LAST_SYSTEM";
    }

    public static class dkbSystemFN
    {
        public const string IDX = Resource_FeldnameDKB.System00_IDX;
    }

    /// <summary>
    /// Columns added to the settings table before version 5; they are read back under their
    /// Resource_FeldnameDKB names.
    /// </summary>
    public static class dkbEinstellungFN
    {
        public const string IDX_BENUTZER_STANDARD = Resource_FeldnameDKB.Einstellung06_IDX_Benutzer_Standard;
        public const string PCW_SCHUTZ = Resource_FeldnameDKB.Einstellung29_PCW_Schutz;
        public const string DKD_INSTALL = Resource_FeldnameDKB.Einstellung30_DKD_Install;
        public const string PATITION_D_GROESSE = Resource_FeldnameDKB.Einstellung15_PartitionD_Groesse;
        public const string IDX_HDD_AUFTEILUNG = Resource_FeldnameDKB.Einstellung12_Aufteilung_Festplatte;
        public const string IDX_MASTER = Resource_FeldnameDKB.Einstellung11_IDX_Master;
    }

    public static class paketFN
    {
        public const string IDX = "IDX";
        public const string ID = "ID";
        public const string NAME = "NAME";
        public const string VERSION = "VERSION";
        public const string CREATOR = "CREATOR";
        public const string DATEINAME = "DATEINAME";
        public const string UNINSTALL = "UNINSTALL";
        public const string KONFIGUARTIONSPAKET = "KONFIGUARTIONSPAKET";
        public const string RETURCODE_OK = "RETURCODE_OK";
        public const string PRIORITAET = "PRIORITAET";
        public const string DATUM = "DATUM";
        public const string NOTSHOWN = "NOTSHOWN";
        public const string HINWEIS = "HINWEIS";
        public const string PAKETINI = "PAKETINI";
    }

    public static class auftragFN
    {
        public const string IDX = "IDX";
        public const string IDX_COMPUTER = "IDX_COMPUTER";
        public const string IDX_PAKET = "IDX_PAKET";
        public const string PLANUNG_SOLL = "PLANUNG_SOLL";
        public const string PLANUNG_FORCE = "PLANUNG_FORCE";
        public const string PLANUNG_CLRREG = "PLANUNG_CLRREG";
        public const string AUFTRAG_TMP = "AUFTRAG_TMP";
        public const string AUFTRAG_SOLL = "AUFTRAG_SOLL";
        public const string AUFTRAG_FORCE = "AUFTRAG_FORCE";
        public const string AUFTRAG_CLRREG = "AUFTRAG_CLRREG";
        public const string LAST_WRITE_TIME = "LAST_WRITE_TIME";
        public const string GUID_AUFTRAG = "GUID_AUFTRAG";
        public const string GUID_PAKET = "GUID_PAKET";
        public const string ID = "ID";
        public const string VERSION = "VERSION";
        public const string DATUM = "DATUM";
        public const string PAKETNAME = "PAKETNAME";
        public const string MODE = "MODE";
        public const string STATUS = "STATUS";
        public const string ERROR = "ERROR";
        public const string ERRTEXT = "ERRTEXT";
        public const string RETCODE = "RETCODE";
        public const string ERRCODE = "ERRCODE";
        public const string ENVIRONMEMTS = "ENVIRONMEMTS";
        public const string ERROR_DISABLE = "ERROR_DISABLE";
        public const string IDX_IMAGE = "IDX_IMAGE";
        public const string KEY_IMAGE = "KEY_IMAGE";
    }

    public static class rolleFN
    {
        public const string IDX = "IDX";
        public const string NAME = "NAME";
        public const string BESCHREIBUNG = "BESCHREIBUNG";
    }

    public static class rollePaketeFN
    {
        public const string IDX = "IDX";
        public const string IDX_ROLLE = "IDX_ROLLE";
        public const string IDX_PAKET = "IDX_PAKET";
    }

    public static class rolleAuswahlFN
    {
        public const string IDX_ROLLE_PAKET = "IDX_ROLLE_PAKET";
        public const string IDX_ZUGRUPPE = "IDX_ZUGRUPPE";
        public const string SOLL = "SOLL";
    }

    public static class ZuGruppeFN
    {
        public const string IDX_COMPUTER = "IDX_COMPUTER";
        public const string IDX_ZUGRUPPE = "IDX_ZUGRUPPE";
    }

    /// <summary>
    /// Column names of the role/computer/package view, which takes the computer column of the
    /// group membership table.
    /// </summary>
    public static class rolleComputerFN
    {
        /// <summary>
        /// Both values alias other classes' constants, so the view's columns keep the names used by
        /// the membership and role-package tables.
        /// </summary>
        public const string IDX_COMPUTER = ZuGruppeFN.IDX_COMPUTER;
        public const string IDX_ROLLE = rollePaketeFN.IDX_ROLLE;
    }

    /// <summary>
    /// First version number stored for a table (VersionAC): its number of columns.
    /// </summary>
    public enum TabelleVerSionAnzahlSpalten
    {
        /// <summary>
        /// The values are column counts. Example: Global_PcwPwd starts with 2 columns, matching IDX
        /// and PASSWORD in Global_PcwPwd_FN.
        /// </summary>
        Global_PcwPwd = 2,
        Global_Computer = 9,
        DKI_Computer = 12,
    }

    /// <summary>
    /// Current schema version of a table (Version), as Update expects it.
    /// </summary>
    public enum TabelleVerSionTraeger
    {
        /// <summary>
        /// DKI_Computer is at schema version 7, while the other two tables stay at 1.
        /// </summary>
        Global_PcwPwd = 1,
        Global_Computer = 1,
        DKI_Computer = 7,
    }

    /// <summary>
    /// Info texts written with the current version of a table.
    /// </summary>
    public static class Tabelle_Version
    {
        /// <summary>
        /// Each Info sits under a path such as Tabelle_Version.DKI_COMPUTER.AKTUELL.Info, one
        /// nested class per table.
        /// </summary>
        public static class GLOBAL_VERSION { public static class AKTUELL { public const string Info = "Add Version1"; } }
        public static class GLOBAL_GROUP { public static class AKTUELL { public const string Info = "Add NameShow, IDX_PARENTS, HDG_ID, HDG_ID_PARENTS"; } }
        public static class GLOBAL_Computer { public static class AKTUELL { public const string Info = "First"; } }
        /// <summary>
        /// "Add Auswahl" matches the AUSWAHL column listed in DKI_ComputerFN.
        /// </summary>
        public static class DKI_COMPUTER { public static class AKTUELL { public const string Info = "Add Auswahl"; } }
        public static class DKI_PAKET { public static class AKTUELL { public const string Info = "Trigger"; } }
    }
}
