/*
 * Plain records, one per table row, with public fields and no behaviour. The table classes copy
 * values between them and query parameters or data readers field by field. Being structs, they are
 * passed by ref wherever a method must hand values back, as when an insert stores the new IDX or a
 * select fills a package.
 */
using System;

namespace SQL_Library.Typ
{
    // Row records of the tables. They are structs: callers copy them by value, start from
    // default(...) and compare a re-read row with a listed one (List.Remove).

    public struct TabelleVersion
    {
        public string Name;
        public int VersionAC;
        public int Version;
        public string LastChange;
        public string Info;
    }

    public struct TabelleComputer
    {
        /// <summary>
        /// This is zero in a default record until Tabelle_Main_Computer.Insert sets it from
        /// last_insert_rowid, once the global row has been written.
        /// </summary>
        public int IDX;
        public string Name;
        public string Beschreibung;
        public string MAC_Adresse;
        public int IDX_GLOBAL_GROUPS;
        public int IDX_GLOBAL_PCW_PWD;
        public int IDX_GLOBAL_LOGON_WIN;
        public int IDX_GLOBAL_LOGON_REMOTE;
        public int IDX_GLOBAL_SHARE;
        // Computer2 (DKI) part of the same computer, stored under the same IDX.
        public string GUID_Last_Auftrag;
        public string GUID2_Last_Auftrag;
        public string INI_Datei;
        public DateTime INI_Datei_lastChange;
        public string Trigger_Auftrag;
        public int IDX_GLOBAL_GROUPS_TEST_CHANGE;
        public int IDX_WIN_REG;
        public string MAC_Default;
        public int IDX_LOGON_STANDARDBENUTZER;
        public bool Check;
        public int IDX_LIZENZ;
    }

    public struct TabelleGruppe
    {
        public int IDX;
        public string Name;
        public string NameShow;
        // -1 marks a top-level room.
        public int IDX_PARENTS;
        public uint HDG_ID;
        public uint HDG_ID_PARENTS;
    }

    /// <summary>
    /// There is no IDX field. A package is found and filled by DateiName, and the key SQLite
    /// assigns on insert is never carried in the record.
    /// </summary>
    public struct TabellePaket
    {
        /// <summary>
        /// Null string fields here are written as empty text, so a default record and its re-read
        /// copy differ in these fields and are not equal.
        /// </summary>
        public string ID;
        public string Name;
        public string Version;
        public string Creator;
        public string DateiName;
        public bool Uninstall;
        public bool Konfigurationspaket;
        /// <summary>
        /// This is unsigned. It is stored widened to long and read back with Convert.ToUInt32.
        /// </summary>
        public uint ReturCodeOK;
        public int Prioritaet;
        /// <summary>
        /// Datum is stored as text to whole seconds. A listed record whose Datum has a fraction of
        /// a second is therefore not equal to its re-read copy, and List.Remove, which compares
        /// every field, does not find it.
        /// </summary>
        public DateTime Datum;
        public bool NotShown;
        public string Hiweis;
        public string PaketIni;
    }

    public struct TabelleDkbEinstellungen
    {
        public int IDX;
        public string Name;
        public string ImageOrdner;
        public int IDX_System;
        public int IDX_WinReg;
        public int IDX_Admin;
        public int IDX_Benutzer_Standard;
        public int IDX_Benutzer_DKI;
        public int IDX_Gruppe;
        public int IDX_Guard_Kennwort;
        public int IDX_Master;
        public int AufteilungHDD;
        public int PartitonC_Groesse;
        public string PartitonC_Name;
        public int PartitonD_Groesse;
        public string PartitonD_Name;
        public bool PcName_Individuell;
        public string PcName_Stamm;
        public bool Desktop_Computer;
        public bool Desktop_Benutzerdateien;
        public bool Desktop_Netzwerk;
        public bool Desktop_Papierkorb;
        public bool Desktop_Systemsteuerung;
        public bool EigeneDateien_Umlenken;
        public bool AdminKonto_Aktivieren;
        public string Guard_Setupverzeichnis;
        public string Guard_SetupPathX86;
        public string Guard_SetupPathX64;
        public bool Guard_Schutz;
        public bool DKD_Install;
        public int IDX_LogonDomain;
        public bool Guard_Install;
        public bool DKI_Install;
        public int IDX_Lizenz;
    }

    /// <summary>
    /// A row of the settings table before version 5 (registration values stored in the row).
    /// </summary>
    public struct TabelleDkbEinstellungenOld
    {
        public int IDX;
        public string Name;
        public string ImageOrdner;
        public int IDX_System;
        public string WindowsReg_Key;
        public string WindowsReg_Besitzer;
        public string WindowsReg_Organisation;
        public int IDX_Admin;
        public int IDX_Benutzer_Standard;
        public int IDX_Benutzer_DKI;
        public int IDX_Gruppe;
        public int IDX_PCW_Kennwort;
        public int IDX_HDD_Aufteilung;
        public int PartitonC_Groesse;
        public string PartitonC_Name;
        public int PartitonD_Groesse;
        public string PartitonD_Name;
        public bool PcName_Individuell;
        public string PcName_Stamm;
        public bool Desktop_Computer;
        public bool Desktop_Benutzerdateien;
        public bool Desktop_Netzwerk;
        public bool Desktop_Papierkorb;
        public bool Desktop_Systemsteuerung;
        public bool EigeneDateien_Umlenken;
        public bool AdminKonto_Aktivieren;
        public string PCW_Setupverzeichnis;
        public bool PCW_Schutz;
        public bool DKD_Install;
    }

    public struct TabelleDkbGlobal
    {
        public int IDX;
        public string Freigabe_Name;
        public string Freigabe_Benutzer;
        public string Freigabe_Kennwort;
        public string Freigabe_Domäne;
        public int IDX_Last_System;
    }

    public struct TabelleDkbSystem
    {
        public int IDX;
        public int IDX_WinImageInfo;
        public string Windows_Version;
        public string Windows_Edition;
        public string Windows_Architektur;
    }

    public struct TabelleWinImageInfo
    {
        public int IDX;
        public int IDX_ImageOrdner;
        public string Index;
        public string Name;
        public string Beschreibung;
        public string Version;
        public string Achitektur;
        public string Show;
    }

    public struct TabelleWinReg
    {
        public int IDX;
        public string Key;
        public string Besitzer;
        public string Organsiation;
    }

    public struct TabelleMaster
    {
        public int IDX;
        public string Name;
        public string Port;
    }

    public struct TabelleKennwort
    {
        public int IDX;
        public string Password;
    }

    public struct TabelleLizenz
    {
        public int IDX;
        public string Name;
    }

    public struct TabelleLogon
    {
        public int IDX;
        public string User;
        public string Password;
        public string Domain;
    }

    public struct TabelleLogChange
    {
        public int IDX;
        public string Tabelle;
        public int IDX_Datensatz;
        public string Aktion;
        public string LastChange;
    }

    public struct TabelleRolle
    {
        public int IDX;
        public string Name;
        public string Beschreibung;
    }

    public struct TabellePaketPlatzhalter
    {
        public int IDX;
        public string ID;
        public string Name;
        public string Value;
    }

    public struct TabelleComputerPaketeinstellung
    {
        public int IDX;
        public int IDX_Computer;
        public int IDX_Paket;
        public int IDX_Paketeinstellung;
    }

    /// <summary>
    /// Install settings handed to Update.Main and the flag it hands back.
    /// </summary>
    public struct Update
    {
        // Set when settings were migrated and the user should be told.
        public bool dkb_Hinweis;
        public bool dkb_guardInstall;
        public bool dkb_dkiInstall;
        public string dkb_SetupPathGuard_x86;
        public string dkb_SetupPathGuard_x64;
        public string dkb_dateinameLizenz;
        public string dkb_windowsArchitektur_x64;
    }
}
