/*
 * Brings an existing SQLite database up to the current schema, one table at a time. Main opens the
 * connection and runs three groups in a fixed order: the global tables, the DKB tables, then the
 * DKI tables. Each table step reads that table's stored version from the version table and returns
 * early when it is already current. Otherwise it adds columns, rebuilds the table or converts
 * rows, then writes the new version. The first step that reports false stops the run, and the
 * caller's Typ.Update record carries input values in and flags out through the static _updateVar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    /// <summary>
    /// Every step method returns false only to stop the whole update. A step that fails before
    /// writing its version leaves the old number stored, so the next run attempts that step again.
    /// </summary>
    public class Update
    {
        #region ClassImageInfo

        /// <summary>
        /// String key constants. Each name is paired with an integer in imageIdx below.
        /// </summary>
        private class imageKey
        {
            public const string PFEIL_RECHTS_ROT = "PfeilRechtsRot";
            public const string PFEIL_RECHTS_GRÜN = "PfeilRechtsBlau";
            public const string PFEIL_RECHTS_GELB = "PfeilRechtsGelb";
            public const string PFEIL_RECHTS_GRAU = "PfeilRechtsGrau";
            public const string PFEIL_RECHTS_GRÜN_LEER = "PfeilRechtsBlauLeer";
            public const string PFEIL_RECHTS_ROT_LEER = "PfeilRechtsRotLeer";
            public const string PFEIL_RECHTS_GELB_FORCE = "PfeilRechtsGelbForce";
            public const string PFEIL_RECHTS_GELB_CLRREG = "PfeilRechtsGelbClrReg";
            public const string PFEIL_RECHTS_GRÜN_NOTSHOWN = "PfeilRechtsBlauNotShown";

            public const string PFEIL_LINKS_ROT = "PfeilLinksRot";
            public const string PFEIL_LINKS_GRÜN = "PfeilLinksBlau";
            public const string PFEIL_LINKS_GELB = "PfeilLinksGelb";
            public const string PFEIL_LINKS_ROT_LEER = "PfeilLinksRotLeer";
            public const string PFEIL_LINKS_GELB_FORCE = "PfeilLinksGelbForce";
            public const string PFEIL_LINKS_GELB_CLRREG = "PfeilLinksGelbClrReg";
        }

        /// <summary>
        /// Integer index constants matching the imageKey names. PFEIL_RECHTS_SCHWARZ has an index
        /// here but no key in imageKey.
        /// </summary>
        private class imageIdx
        {
            public const int PFEIL_RECHTS_SCHWARZ = 3;
            public const int PFEIL_RECHTS_ROT = 4;
            public const int PFEIL_RECHTS_GRÜN = 5 ;
            public const int PFEIL_RECHTS_GELB = 6;
            public const int PFEIL_RECHTS_GRÜN_LEER = 11;
            public const int PFEIL_RECHTS_ROT_LEER = 45;
            public const int PFEIL_RECHTS_GELB_FORCE = 46;
            public const int PFEIL_RECHTS_GELB_CLRREG = 47;
            public const int PFEIL_RECHTS_GRAU = 34;
            public const int PFEIL_RECHTS_GRÜN_NOTSHOWN = 58;

            public const int PFEIL_LINKS_ROT = 8;
            public const int PFEIL_LINKS_GRÜN = 9;
            public const int PFEIL_LINKS_GELB = 10;
            public const int PFEIL_LINKS_ROT_LEER = 49;
            public const int PFEIL_LINKS_GELB_FORCE = 48;
            public const int PFEIL_LINKS_GELB_CLRREG = 65;
        }


        #endregion

        #region Var

        /// <summary>
        /// Opened in Main and closed on every exit path there. DKB_Einstellungen_V5_Old_GetTable
        /// reads it directly rather than through the command, so it must be set before any step
        /// runs.
        /// </summary>
        private static SQLiteConnection _connection;
        /// <summary>
        /// Holds the caller's record for the length of one Main call. The Set_ helpers read install
        /// options and paths from it, and DKB_Global and DKB_Einstellungen_Main set dkb_Hinweis on
        /// it. Because it is static, every caller shares it.
        /// </summary>
        private static Typ.Update _updateVar;

        #endregion

        #region Main

        /// <summary>
        /// Convenience overload for callers that need no options and no flags back. It passes a
        /// fresh Typ.Update and discards whatever the steps write into it.
        /// </summary>
        public static bool Main(string dataSource, string password)
        {
            var updateVar = new Typ.Update();
            return Update.Main(dataSource, password, ref updateVar);
        }


        /// <summary>
        /// The group order is global, then DKB, then DKI. Each failure branch closes the connection
        /// before returning false, so no path leaves _connection open. The ref argument is assigned
        /// from _updateVar only on the success path.
        /// </summary>
        public static bool Main(string dataSource, string password, ref Typ.Update updateVar)
        {
            _updateVar = updateVar;
            // One SQLiteCommand on this connection is passed to every step. Each step overwrites
            // CommandText or hands the command to the table helpers.
            _connection = SQL_Main.Open(dataSource, password);
            var command = new SQLiteCommand(_connection);
            if (!Update.GLOBAL_Main(command))
            {
                SQL_Main.Close(_connection);
                return false;
            }


            if (!Update.DKB_Main(command))
            {
                SQL_Main.Close(_connection);
                return false;
            }


            if (!Update.DKI_Main(command))
            {
                SQL_Main.Close(_connection);
                return false;
            }


            // Copying back after Close hands the caller any flags the steps set, such as
            // dkb_Hinweis.
            SQL_Main.Close(_connection);
            updateVar = _updateVar;
            return true;
        }

        #endregion

        #region Global Tabelle

        /// <summary>
        /// The version table is migrated before the group table. A false from either stops the
        /// global group at that point.
        /// </summary>
        private static bool GLOBAL_Main(SQLiteCommand command)
        {
            if (!GLOBAL_Version(command)) return false;
            if (!GLOBAL_Group(command)) return false;
            return true;
        }

        /// <summary>
        /// Only Name is set before Select_Name, which fills the rest of the record through the ref
        /// argument. Callers then compare its Version field against their target.
        /// </summary>
        private static Typ.TabelleVersion Get_Version(SQLiteCommand command, string nameTabelle)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = nameTabelle
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);
            return dsVersion;
        }

        /// <summary>
        /// The third argument is stored as VersionAC and the fourth as Version, and the steps
        /// compare against Version. For example, Set_Version(command, name, 1, 2, info) marks the
        /// table as being at version 2.
        /// </summary>
        private static void Set_Version(SQLiteCommand command, string name, int version, int version1, string info)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = name,
                VersionAC = version,
                Version = version1,
                Info = info
            };
            Tabelle_Version.Update(command, dsVersion);
        }




        /// <summary>
        /// Target is version 2. Any other stored value triggers the rebuild in GLOBAL_Version1, and
        /// the version row is written only if that rebuild succeeds.
        /// </summary>
        public static bool GLOBAL_Version(SQLiteCommand command)
        {
            var dsVersion = Get_Version(command, Resource_Tabellen.Tabelle00_GLOBAL_VERSION);

            if (dsVersion.Version == 2) return true;
            if (!Update.GLOBAL_Version1(command)) return false;

            // Uses dsVersion.Name as read before the rebuild, so the row that is updated is the
            // one the check was made on.
            Set_Version(command,dsVersion.Name, 1, 2, Const.Tabelle_Version.GLOBAL_VERSION.AKTUELL.Info);
            return true;
        }




        /// <summary>
        /// Rebuilds the version table into five columns: name, two version numbers, last change and
        /// info. Each existing row's old version value is copied into both version columns.
        /// </summary>
        private static bool GLOBAL_Version1(SQLiteCommand command)
        {
            var tabelle = Resource_Tabellen.Tabelle00_GLOBAL_VERSION;
            // The fixed temp name must not already exist. If it does, the CREATE fails, the
            // exception is caught and the method returns false.
            var tabelleTemp = "sqlitestudio_temp_table";
            try
            {
                // In the INSERT, placeholder {5} is selected twice, so both Version01_Version and
                // Version02_Version1 receive the old Version01_Version value. Foreign key checks
                // are switched off while the table is dropped and recreated, and switched back on
                // at the end.
                command.CommandText = String.Format(
                    @"
                    PRAGMA foreign_keys = 0;
                    CREATE TABLE {1} AS SELECT* FROM {0};                           
                    DROP TABLE {0};

                    CREATE TABLE {0}( {4} {3}, {5} {2}, {6} {2}, {7} {3}, {8} {3});

                    INSERT INTO {0}({4},{5},{6},{7},{8}) SELECT {4},{5},{5},{7},{8} FROM {1};
                    DROP TABLE {1};
                    PRAGMA foreign_keys = 1;",
                    tabelle, tabelleTemp,
                    Resource_Main.DataTyp_Zahl,
                    Resource_Main.DataTyp_Text,
                    Resource_FeldnameGlobal.Version00_Name,
                    Resource_FeldnameGlobal.Version01_Version,
                    Resource_FeldnameGlobal.Version02_Version1,
                    Resource_FeldnameGlobal.Version03_LastChange,
                    Resource_FeldnameGlobal.Version04_Info);

                // All statements in the string run in this one call. An exception at any of them
                // lands in the catch and is reported as false.
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }




        //Tabelle Group
        private static bool GLOBAL_Group(SQLiteCommand command)
        {
            // The target number comes from the resource string Version02 converted to an int. A
            // non-numeric resource value would make Convert.ToInt32 throw here.
            var dsVersion = Get_Version(command, Resource_Tabellen.Tabelle01_GLOBAL_GROUPS);
            if (dsVersion.Version == System.Convert.ToInt32(Resource_Tabelle_Version.Version02)) return true;

            //Add NameShow
            if (!Tabelle_Gruppe_Global.Colum_ADD(command, Resource_FeldnameGlobal.Group02_NameShow, Resource_Main.DataTyp_Text)) return false;

            //Add IDX_PARENTS
            if (!Tabelle_Gruppe_Global.Colum_ADD(command, Resource_FeldnameGlobal.Group03_IDX_PARENTS, Resource_Main.DataTyp_Zahl)) return false;

            //Add HDG_ID
            if (!Tabelle_Gruppe_Global.Colum_ADD(command, Resource_FeldnameGlobal.Group04_HDG_ID, Resource_Main.DataTyp_Zahl)) return false;

            //Add HDG_ID_PARENTS
            if (!Tabelle_Gruppe_Global.Colum_ADD(command, Resource_FeldnameGlobal.Group05_HDG_ID_PARENTS, Resource_Main.DataTyp_Zahl)) return false;

            // Written only after all four columns were added. A failure on any Colum_ADD returns
            // before this, leaving the old version stored.
            Set_Version(command, dsVersion.Name, 1, 2, Const.Tabelle_Version.GLOBAL_GROUP.AKTUELL.Info);

            return true;
        }

        #endregion

        #region DKB


        /// <summary>
        /// Order is the global row, then the system table, then the settings table. A false from
        /// any of them ends the DKB group.
        /// </summary>
        private static bool DKB_Main(SQLiteCommand command)
        {
            if (!DKB_Global(command)) return false;
            if (!DKB_System(command)) return false;
            if (!DKB_Einstellungen_Main(command)) return false;

            return true;
        }

        /// <summary>
        /// Target is version 2. The new domain column is added first, so the split value below has
        /// a column to be written into.
        /// </summary>
        private static bool DKB_Global(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Resource_Tabellen.Tabelle11_OSD_GLOBAL
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);

            if (2 == dsVersion.Version) return true;

            if (!Tabelle_DKB_Global.Colum_ADD(
                command,
                Resource_FeldnameDKB.Global05_Freigabe_Domäne,
                "TEXT")) { return false; }

            //Update 
            var dsGlobal = new Typ.TabelleDkbGlobal();
            // Only the row with IDX 0 is read and converted. Other rows of this table are not
            // touched here.
            dsGlobal.IDX = 0;
            Tabelle_DKB_Global.Select_Idx(command, ref dsGlobal);
            // Splits a combined value such as "ABC\xyz" into domain "ABC" and user "xyz". A value
            // with no backslash, or with more than one, gives a length other than 2, and the row
            // is left as it was.
            var t = dsGlobal.Freigabe_Benutzer.Split('\\');
            if (t.Length == 2)
            {
                dsGlobal.Freigabe_Domäne = t[0];
                dsGlobal.Freigabe_Benutzer = t[1];
                if (!Tabelle_DKB_Global.Update(command, dsGlobal))
                {
                    return false;
                }
            }

            dsVersion.Version = 2;
            dsVersion.Info ="Add Domäne";
            Tabelle_Version.Update(command, dsVersion);

            // Tells the caller, after Main returns, that the DKB data was changed by this run.
            _updateVar.dkb_Hinweis = true;
            return true;
        }

        /// <summary>
        /// Target is version 7. The three branches test the version as read, and that value is not
        /// changed until after them, so at most one branch runs. The lower the starting version,
        /// the more steps that branch includes.
        /// </summary>
        private static bool DKB_Einstellungen_Main(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);

            if (7 == dsVersion.Version) return true;

            //Version 0 ect
            if (dsVersion.Version <= 4)
            {
                // For versions up to 4 the old settings table still exists. Its missing columns
                // are added first, then its rows are moved into the new table by
                // DKB_Einstellungen_V5_Main. The new table then gets its later columns before the
                // Set_ helpers fill them.
                if (!DKB_Einstellungen_ColumAdd_TableOld(command)) return false;
                if (!DKB_Einstellungen_V5_Main(command)) return false;
                if (!DKB_Einstellungen_ColumAdd_TableNew(command)) return false;
                if (!DKB_Einstellungen_Set_LogonDomain(command)) return false;
                if (!DKB_Einstellungen_Set_GuardInstall(command)) return false;
                if (!DKB_Einstellungen_Set_DKI_Install(command)) return false;
                if (!DKB_Einstellungen_Set_IDX_Lizenz(command)) return false;


            }

            //Version 5
            if (dsVersion.Version == 5)
            {
                // From version 5 the new table already exists, so only the later columns and their
                // values are applied.
                if (!DKB_Einstellungen_ColumAdd_TableNew(command)) return false;
                if (!DKB_Einstellungen_Set_LogonDomain(command)) return false;
                if (!DKB_Einstellungen_Set_GuardInstall(command)) return false;
                if (!DKB_Einstellungen_Set_DKI_Install(command)) return false;
                if (!DKB_Einstellungen_Set_IDX_Lizenz(command)) return false;
            }

            //Version 6
            if (dsVersion.Version == 6)
            {
                // Version 6 already has the logon domain values set, so that reset is left out.
                // The remaining columns are still passed to Colum_ADD.
                if (!DKB_Einstellungen_ColumAdd_TableNew(command)) return false;
                if (!DKB_Einstellungen_Set_GuardInstall(command)) return false;
                if (!DKB_Einstellungen_Set_DKI_Install(command)) return false;
                if (!DKB_Einstellungen_Set_IDX_Lizenz(command)) return false;
            }

            // Reached after whichever branch ran. The branch that ran has already added the
            // columns and written the values this version implies.
            dsVersion.Version = 7;
            dsVersion.Info = "DKI_Install";
            Tabelle_Version.Update(command, dsVersion);

            _updateVar.dkb_Hinweis = true;
            return true;
        }


        /// <summary>
        /// Adds six INTEGER columns to the old settings table. This runs before
        /// DKB_Einstellungen_V5_Main reads every row of that table.
        /// </summary>
        private static bool DKB_Einstellungen_ColumAdd_TableOld(SQLiteCommand command)
        {
            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
command,
Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
Const.dkbEinstellungFN.IDX_BENUTZER_STANDARD,
"INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                    command,
                    Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
                    Const.dkbEinstellungFN.PCW_SCHUTZ,
                    "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                    command,
                    Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
                    Const.dkbEinstellungFN.DKD_INSTALL,
                    "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                    command,
                    Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
                    Const.dkbEinstellungFN.PATITION_D_GROESSE,
                    "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                    command,
                    Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
                    Const.dkbEinstellungFN.IDX_HDD_AUFTEILUNG,
                    "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
command,
Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN,
Const.dkbEinstellungFN.IDX_MASTER,
"INTEGER")) { return false; }

            return true;
        }

        /// <summary>
        /// Adds the four INTEGER columns of the new settings table. They must exist before the Set_
        /// helpers write those fields through Tabelle_DKB_Einstellungen.Update.
        /// </summary>
        private static bool DKB_Einstellungen_ColumAdd_TableNew(SQLiteCommand command)
        {
            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                command,
                Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN,
                Resource_FeldnameDKB.Einstellung31_IDX_LogonDomain,
                "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                command,
                Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN,
                Resource_FeldnameDKB.Einstellung32_Guard_Install,
                "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                command,
                Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN,
                Resource_FeldnameDKB.Einstellung33_System_Check,
                "INTEGER")) { return false; }

            if (!Tabelle_DKB_Einstellungen.Colum_ADD(
                command,
                Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN,
                Resource_FeldnameDKB.Einstellung34_DKI_Install,
                "INTEGER")) { return false; }

            return true;
        }



        /// <summary>
        /// Converts every row of the old settings table into the new one, then deletes the old
        /// table. Rows are read in full before the first insert.
        /// </summary>
        private static bool DKB_Einstellungen_V5_Main(SQLiteCommand command)
        {
            Tabelle_DKB_Einstellungen.Create(command);

            var liOld = new List<Typ.TabelleDkbEinstellungenOld>();
            DKB_Einstellungen_V5_Old_GetTable(ref liOld);

            // For each old row, ConvertDS maps its fields and DKB_Einstellungen_V5_Set_WinReg
            // replaces the placeholder IDX_WinReg with the index of a registry row. That row is
            // found by key or created.
            foreach (var dsOld in liOld)
            {
                var dsNew = DKB_Einstellungen_V5_ConvertDS(dsOld);
                dsNew.IDX_WinReg = DKB_Einstellungen_V5_Set_WinReg(command, dsOld);
                Tabelle_DKB_Einstellungen.Insert(command, dsNew);
            }

            // Runs after the loop, once every old row has been inserted into the new table.
            Tabelle_Version.Delete_Table(command, Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN);

            return true;
        }

        /// <summary>
        /// Reads with a SQLiteDataAdapter on the static _connection rather than the shared command.
        /// The whole old table is loaded into a DataTable before the rows are converted.
        /// </summary>
        private static void DKB_Einstellungen_V5_Old_GetTable(ref List<Typ.TabelleDkbEinstellungenOld> list)
        {
            var command = new SQLiteDataAdapter(String.Format("SELECT * FROM {0}", Resource_Tabellen.Tabelle14_DKI_DKB_EINSTELLUNGEN), _connection);
            var DT = new DataTable();
            command.Fill(DT);

            foreach (DataRow item in DT.Rows)
            {
                var ds = new Typ.TabelleDkbEinstellungenOld();

                DKB_Einstellungen_V5_Old_FillDatensatz(item, ref ds);
                list.Add(ds);

            }
        }




        /// <summary>
        /// Maps one DataRow into the old record type. Columns that are always expected are read
        /// inside the outer try, and a failure there returns false. Columns that older tables may
        /// lack or hold as NULL each have their own try with a default.
        /// </summary>
        private static bool DKB_Einstellungen_V5_Old_FillDatensatz(DataRow row, ref Typ.TabelleDkbEinstellungenOld ds)
        {
            try
            {

                // SQLite integer columns usually arrive as Int64, and Convert.ToInt32 narrows
                // them. A DBNull value throws and is caught by the outer catch.
                ds.IDX = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung00_IDX]);
                ds.Name = row[Resource_FeldnameDKB.Einstellung01_Name].ToString();
                ds.ImageOrdner = row[Resource_FeldnameDKB.Einstellung02_Image_Ordner].ToString();
                ds.IDX_System = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung03_IDX_System]);
                ds.WindowsReg_Key = row[Resource_FeldnameDKB.Einstellung04_WindowsReg_Key].ToString();
                ds.WindowsReg_Besitzer = row[Resource_FeldnameDKB.Einstellung04_WindowsReg_Besitzer].ToString();
                ds.WindowsReg_Organisation = row[Resource_FeldnameDKB.Einstellung04_WindowsReg_Organisation].ToString();
                // Convert.ToBoolean turns a stored number into a flag: 0 gives false and any other
                // value gives true.
                ds.PcName_Individuell = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung17_PcName_Individuell]);
                ds.PcName_Stamm = row[Resource_FeldnameDKB.Einstellung18_PcName_Stamm].ToString();
                ds.Desktop_Computer = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung19_Desktop_Computer]);
                ds.Desktop_Benutzerdateien = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung20_Desktop_Benutzerdateien]);
                ds.Desktop_Netzwerk = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung21_Desktop_Netzwerk]);
                ds.Desktop_Papierkorb = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung22_Desktop_Papierkorb]);
                ds.Desktop_Systemsteuerung = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung23_Desktop_Systemsteuerung]);
                ds.EigeneDateien_Umlenken = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung24_EigeneDateien_Umlenken]);
                ds.IDX_Admin = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung05_IDX_Benutzer_Admin]);
                ds.AdminKonto_Aktivieren = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung25_AdminKonto_Aktivieren]);
                ds.IDX_Benutzer_DKI = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung07_IDX_Benutzer_DKI]);
                ds.PCW_Setupverzeichnis = row[Resource_FeldnameDKB.Einstellung26_PCW_Setupverzeichnis].ToString();
                ds.IDX_Gruppe = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung08_IDX_Gruppe]);
                ds.IDX_PCW_Kennwort = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung09_IDX_PCW_Kennwort]);
                ds.PartitonC_Name = row[Resource_FeldnameDKB.Einstellung14_PartitionC_Name].ToString();
                // Fallback pattern: a missing column throws on the indexer and a NULL throws in
                // Convert. Either case gives 0 here, as it does for the D partition size and the
                // HDD split below.
                try
                {
                    ds.PartitonC_Groesse = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung13_PartitionC_Groesse]);
                }
                catch
                {
                    ds.PartitonC_Groesse = 0;
                }
                ds.PartitonD_Name = row[Resource_FeldnameDKB.Einstellung16_PartitionD_Name].ToString();
                try
                {
                    ds.PartitonD_Groesse = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung15_PartitionD_Groesse]);
                }
                catch
                {
                    ds.PartitonD_Groesse = 0;
                }
                try
                {
                    ds.IDX_HDD_Aufteilung = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung12_Aufteilung_Festplatte]);
                }
                catch
                {
                    ds.IDX_HDD_Aufteilung = 0;
                }
                try
                {
                    ds.PCW_Schutz = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung29_PCW_Schutz]);
                }
                catch
                {
                    ds.PCW_Schutz = false;
                }
                try
                {
                    ds.DKD_Install = System.Convert.ToBoolean(row[Resource_FeldnameDKB.Einstellung30_DKD_Install]);
                }
                catch
                {
                    ds.DKD_Install = false;
                }
                try
                {
                    ds.IDX_Benutzer_Standard = System.Convert.ToInt32(row[Resource_FeldnameDKB.Einstellung06_IDX_Benutzer_Standard]);
                }
                catch
                {
                    // The default here is -1 rather than 0, unlike the numeric fallbacks above.
                    ds.IDX_Benutzer_Standard = -1;
                }

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Finds the registry row whose key matches the old setting and returns its IDX, so
        /// settings with the same key share one row. When there is no match, it inserts a row and
        /// selects it again to learn the IDX the database assigned. It returns -1 if either call
        /// fails.
        /// </summary>
        private static int DKB_Einstellungen_V5_Set_WinReg(SQLiteCommand command, Typ.TabelleDkbEinstellungenOld dsOld)
        {
            var dsWinReg = new Typ.TabelleWinReg()
            {
                Key = dsOld.WindowsReg_Key,
                Besitzer = dsOld.WindowsReg_Besitzer,
                Organsiation = dsOld.WindowsReg_Organisation
            };

            if (Tabelle_WinReg_Global.Select_Key(command,ref dsWinReg))
            {
                return dsWinReg.IDX;
            }

            if (!Tabelle_WinReg_Global.Insert(command,dsWinReg)) return -1;
            // The second lookup is needed because Insert does not give back the new IDX.
            if (!Tabelle_WinReg_Global.Select_Key(command, ref dsWinReg)) return -1;
            return dsWinReg.IDX;
           
        }

        /// <summary>
        /// Builds a new settings record from an old one. PCW fields move to the Guard fields, and
        /// IDX is not copied. Lizenz, Master, WinReg and LogonDomain are set to -1 and the Guard
        /// setup paths to empty strings. Later steps fill the WinReg index, the setup paths and the
        /// licence index.
        /// </summary>
        private static Typ.TabelleDkbEinstellungen DKB_Einstellungen_V5_ConvertDS(Typ.TabelleDkbEinstellungenOld dsOld)
        {
            var dsNew = new Typ.TabelleDkbEinstellungen()
            {
                AdminKonto_Aktivieren = dsOld.AdminKonto_Aktivieren,
                AufteilungHDD = dsOld.IDX_HDD_Aufteilung,
                Desktop_Benutzerdateien = dsOld.Desktop_Benutzerdateien,
                Desktop_Computer = dsOld.Desktop_Computer,
                Desktop_Netzwerk = dsOld.Desktop_Netzwerk,
                Desktop_Papierkorb = dsOld.Desktop_Papierkorb,
                Desktop_Systemsteuerung = dsOld.Desktop_Systemsteuerung,
                DKD_Install = dsOld.DKD_Install,
                EigeneDateien_Umlenken = dsOld.EigeneDateien_Umlenken,
                Guard_Schutz = dsOld.PCW_Schutz,
                Guard_SetupPathX64 = string.Empty,
                Guard_SetupPathX86 = string.Empty,
                Guard_Setupverzeichnis = dsOld.PCW_Setupverzeichnis,
                IDX_Admin = dsOld.IDX_Admin,
                IDX_Benutzer_DKI = dsOld.IDX_Benutzer_DKI,
                IDX_Benutzer_Standard = dsOld.IDX_Benutzer_Standard,
                IDX_Gruppe = dsOld.IDX_Gruppe,
                IDX_Guard_Kennwort = dsOld.IDX_PCW_Kennwort,
                IDX_Lizenz = -1,
                IDX_Master = -1,
                IDX_System = dsOld.IDX_System,
                IDX_WinReg = -1,
                IDX_LogonDomain = -1,
                ImageOrdner = dsOld.ImageOrdner,
                Name = dsOld.Name,
                PartitonC_Groesse = dsOld.PartitonC_Groesse,
                PartitonC_Name = dsOld.PartitonC_Name,
                PartitonD_Groesse = dsOld.PartitonD_Groesse,
                PartitonD_Name = dsOld.PartitonD_Name,
                PcName_Individuell = dsOld.PcName_Individuell,
                PcName_Stamm = dsOld.PcName_Stamm
            };
            return dsNew;
        }

        /// <summary>
        /// Sets IDX_LogonDomain to -1 on every settings row. The first failed Update returns false,
        /// and rows already updated keep the new value.
        /// </summary>
        private static bool DKB_Einstellungen_Set_LogonDomain(SQLiteCommand command)
        {
            var li = new List<Typ.TabelleDkbEinstellungen>();
            Tabelle_DKB_Einstellungen.Select_All(command, ref li);
            foreach (var i in li)
            {
                var ds = i;
                ds.IDX_LogonDomain = -1;
                if (!Tabelle_DKB_Einstellungen.Update(command, ds)) return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the caller's Guard install flag and both setup paths from _updateVar into every
        /// settings row. DKB_Einstellungen_Set_IDX_Lizenz reads these paths, so this must run
        /// before it.
        /// </summary>
        private static bool DKB_Einstellungen_Set_GuardInstall(SQLiteCommand command)
        {
            var li = new List<Typ.TabelleDkbEinstellungen>();
            Tabelle_DKB_Einstellungen.Select_All(command, ref li);
            foreach (var i in li)
            {
                var ds = i;
                // These three values come from the Typ.Update record passed to Main, so every row
                // receives the same values.
                ds.Guard_Install = _updateVar.dkb_guardInstall;
                ds.Guard_SetupPathX86 = _updateVar.dkb_SetupPathGuard_x86;
                ds.Guard_SetupPathX64 = _updateVar.dkb_SetupPathGuard_x64;
                if (!Tabelle_DKB_Einstellungen.Update(command, ds)) return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the caller's dkb_dkiInstall value into every settings row and stops at the first
        /// failed Update.
        /// </summary>
        private static bool DKB_Einstellungen_Set_DKI_Install(SQLiteCommand command)
        {
            var li = new List<Typ.TabelleDkbEinstellungen>();
            Tabelle_DKB_Einstellungen.Select_All(command, ref li);
            foreach (var i in li)
            {
                var ds = i;
                ds.DKI_Install = _updateVar.dkb_dkiInstall;
                if (!Tabelle_DKB_Einstellungen.Update(command, ds))
                    return false;
            }
            return true;
        }


        //Set_IDX_Lizenz
        private static bool DKB_Einstellungen_Set_IDX_Lizenz(SQLiteCommand command)
        {
            // For each settings row, picks the x64 or x86 Guard setup path by the architecture of
            // the row's system. It joins that path's directory with the licence file name and
            // stores the IDX of the matching global licence row, creating the row if needed.
            var li = new List<Typ.TabelleDkbEinstellungen>();
            Tabelle_DKB_Einstellungen.Select_All(command, ref li);

            foreach (var i in li)
            {
                var ds = i;

                //Get Architektur
                var dsSystem = new Typ.TabelleDkbSystem();
                dsSystem.IDX = ds.IDX_System;
                // Looks up the row's system by IDX_System to learn its Windows_Architektur. Any
                // value other than the caller's x64 value selects the x86 path.
                Tabelle_DKB_System.Select_Idx(command, ref dsSystem);

                //Get PFAD
                string pathGuard = null;
                // Without a setup path the licence name is the file name alone (or empty, which
                // finds the empty row 0); Path.GetDirectoryName would throw on an empty path.
                var setupPath = dsSystem.Windows_Architektur == _updateVar.dkb_windowsArchitektur_x64 ? ds.Guard_SetupPathX64 : ds.Guard_SetupPathX86;
                if (!string.IsNullOrEmpty(setupPath))
                    pathGuard = Path.GetDirectoryName(setupPath);

                //Get Lizenz Pfad
                var pathLizenz = Path.Combine(pathGuard ?? string.Empty, _updateVar.dkb_dateinameLizenz ?? string.Empty);

                //Select or Insert Lizenz Gobal
                var dsLizenz = new Typ.TabelleLizenz();
                // For example, a setup path of C:\Setup\x64\setup.exe and a licence file name
                // lic.dat give the name C:\Setup\x64\lic.dat. Rows that resolve to the same name
                // share one licence row.
                dsLizenz.Name = pathLizenz;
                if (!Tabelle_Lizenz_Global.Select_Name(command, ref dsLizenz))
                {
                    // As in the WinReg lookup, the name is selected again after the insert to
                    // obtain the IDX the database assigned.
                    Tabelle_Lizenz_Global.Insert(command, dsLizenz);
                    Tabelle_Lizenz_Global.Select_Name(command, ref dsLizenz);
                }

                ds.IDX_Lizenz = dsLizenz.IDX;
                if (!Tabelle_DKB_Einstellungen.Update(command, ds)) return false;
            }
            return true;
        }



        /// <summary>
        /// Target is version 2. Adds the IDX_WinImageInfo column and then sets it to -1 on every
        /// system row.
        /// </summary>
        private static bool DKB_System(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Resource_Tabellen.Tabelle13_OSD_SYSTEM
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);

            if (2 == dsVersion.Version) return true;

            if (!Tabelle_DKB_System.Colum_ADD(
                command,
                Resource_FeldnameDKB.System01_IDX_WinImageInfo,
                "INTEGER")) { return false; }

            var li = new List<Typ.TabelleDkbSystem>();
            Tabelle_DKB_System.Select_All(command, ref li);

            // The results of these updates are not checked, so the version is written after the
            // loop whatever they return.
            foreach (var i in li)
            {
                var ds = i;
                ds.IDX_WinImageInfo = -1;
                Tabelle_DKB_System.Update(command, ds);
            }

            dsVersion.Version = 2;
            dsVersion.Info = "Add IDX_WinImageInfo";
            Tabelle_Version.Update(command, dsVersion);

            return true;
        }
        #endregion

        #region DKI


        /// <summary>
        /// Order is packages, computers, orders, then the role view. The first false ends the DKI
        /// group.
        /// </summary>
        private static bool DKI_Main(SQLiteCommand command)
        {
            if (!DKI_PAKET(command)) return false;
            if (!DKI_COMPUTER(command)) return false;
            if (!DKI_Auftrag(command)) return false;
            if (!DKI_ROLLE_COMPUTER_PAKET(command)) return false;
            return true;
        }


        /// <summary>
        /// Target is version 2. Only a stored version of 1 gets the trigger created, and any other
        /// non-2 value is marked current without running a step.
        /// </summary>
        private static bool DKI_PAKET(SQLiteCommand command)
        {
            var dsVersion = Get_Version(command, Resource_Tabellen.Tabelle19_DKI_PAKET);

            if (dsVersion.Version == 2) return true;

            if (dsVersion.Version == 1)
            {
                if (!Tabelle_Paket_DKI.Create_Trigger(command)) return false;

            }

            // Stores VersionAC 0 and Version 2. Set_Version swaps the order of these two numbers
            // relative to the arguments.
            Set_Version(command, dsVersion.Name, 0, 2, Const.Tabelle_Version.DKI_PAKET.AKTUELL.Info);

            return true;
        }

        /// <summary>
        /// Target is version 7. The branches test the version as read, so only one runs. Versions 1
        /// to 4 add every column from the next one up to Ver5: for example, version 2 runs Ver3,
        /// Ver4 and Ver5. Version 6 rebuilds the table with Ver51.
        /// </summary>
        private static bool DKI_COMPUTER(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Const.TabelleSql.GLOBAL_COMPUTER2
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);
            // The version row is looked up under Const.TabelleSql.GLOBAL_COMPUTER2.
            if (7 == dsVersion.Version) return true;

            if (dsVersion.Version == 1)
            {
                if (!DKI_COMPUTER_Ver2(command)) return false;
                if (!DKI_COMPUTER_Ver3(command)) return false;
                if (!DKI_COMPUTER_Ver4(command)) return false;
                if (!DKI_COMPUTER_Ver5(command)) return false;
            }

            if (dsVersion.Version == 2)
            {
                if (!DKI_COMPUTER_Ver3(command)) return false;
                if (!DKI_COMPUTER_Ver4(command)) return false;
                if (!DKI_COMPUTER_Ver5(command)) return false;
            }

            if (dsVersion.Version == 3)
            {
                if (!DKI_COMPUTER_Ver4(command)) return false;
                if (!DKI_COMPUTER_Ver5(command)) return false;
            }
            if (dsVersion.Version == 4)
            {
                if (!DKI_COMPUTER_Ver5(command)) return false;
            }
            // Only a stored version of 6 reaches the rebuild. Version 5, or any value with no
            // branch, runs no step and is only rewritten as 7.
            if (dsVersion.Version == 6)
            {
                if (!DKI_COMPUTER_Ver51(command)) return false;
            }
            dsVersion.Version = 7;
            dsVersion.Info = Const.Tabelle_Version.DKI_COMPUTER.AKTUELL.Info;
            Tabelle_Version.Update(command, dsVersion);
            return true;
        }

        /// <summary>
        /// Ver2 to Ver5 each add one column to the computer table through Colum_ADD and pass its
        /// result on unchanged.
        /// </summary>
        private static bool DKI_COMPUTER_Ver2(SQLiteCommand command)
        {
            if (!Tabelle_Computer2_Global.Colum_ADD(
                command,
                Const.DKI_ComputerFN.MAC_DEFAULT,
                "TEXT")) { return false; }
            return true;
        }

        private static bool DKI_COMPUTER_Ver3(SQLiteCommand command)
        {
            if (!Tabelle_Computer2_Global.Colum_ADD(
                command,
                Const.DKI_ComputerFN.IDX_LOGON_STANDARDBENUTZER,
                "INTEGER")) { return false; }
            return true;
        }

        private static bool DKI_COMPUTER_Ver4(SQLiteCommand command)
        {
            if (!Tabelle_Computer2_Global.Colum_ADD(
                command,
                Const.DKI_ComputerFN.GUID2_LAST_AUFTRAG,
                "TEXT")) { return false; }
            return true;
        }

        private static bool DKI_COMPUTER_Ver5(SQLiteCommand command)
        {
            if (!Tabelle_Computer2_Global.Colum_ADD(
                command,
                Const.DKI_ComputerFN.AUSWAHL,
                "INTEGER")) { return false; }
            return true;
        }


        /// <summary>
        /// Rebuilds the computer table so that only the eight listed columns remain, with their
        /// values copied over. Any other column is dropped with the old table.
        /// </summary>
        private static bool DKI_COMPUTER_Ver51(SQLiteCommand command)
        {
            var tabelle = Resource_Tabellen.Tabelle02_GLOBAL_COMPUTER2;
            // Same fixed temp name as in GLOBAL_Version1. A leftover table of that name makes the
            // CREATE fail and the method return false.
            var tabelleTemp = "sqlitestudio_temp_table";
            try
            {
                // The column list in CREATE, INSERT and SELECT must stay the same in all three
                // places. The types use {2} for numbers and {4} for text.
                command.CommandText = String.Format(
                    @"
                    PRAGMA foreign_keys = 0;
                    CREATE TABLE {1} AS SELECT* FROM {0};
                    DROP TABLE {0};

                    CREATE TABLE {0}( {5} {2}, {6} {4}, {7} {4}, {8} {4}, {9} {4}, {10} {2}, {11} {4}, {12} {2});
                    INSERT INTO {0}({5},{6},{7},{8},{9},{10},{11},{12})
                    SELECT {5},{6},{7},{8},{9},{10},{11},{12}
                    FROM {1};
                    DROP TABLE {1};
                    PRAGMA foreign_keys = 1;",
                    tabelle, tabelleTemp,
                    Resource_Main.DataTyp_Zahl,
                    Resource_Main.DataTyp_JaNein,
                    Resource_Main.DataTyp_Text,
                    Resource_FeldnameDKI.Computer00_IDX,
                    Resource_FeldnameDKI.Computer11_GUID_Last_Auftrag,
                    Resource_FeldnameDKI.Computer09_INI_Datei,
                    Resource_FeldnameDKI.Computer10_INI_Datei_lastChange,
                    Resource_FeldnameDKI.Computer14_Status_Auftrag,
                    Resource_FeldnameDKI.Computer15_IDX_GLOBAL_GROUPS_TEST_CHANGE,
                    Resource_FeldnameDKI.Computer12_GUID2_Last_Auftrag,
                    Resource_FeldnameDKI.Computer13_Auswahl);

                // All statements run in this one call, and any exception among them is reported as
                // false.
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Target is version 2. For version 1 the view is dropped and created again. Any other
        /// non-2 value is marked current without running a step.
        /// </summary>
        private static bool DKI_ROLLE_COMPUTER_PAKET(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Const.TabelleSql.DKI_ROLLE_COMPUTER_PAKET
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);
            if (2 == dsVersion.Version) return true;

            if (dsVersion.Version == 1)
            {
                if (!View_Rolle_Computer_Paket.Drop(command)) return false;
                if (!View_Rolle_Computer_Paket.Create(command)) return false;
            }

            dsVersion.Version = 2;
            dsVersion.Info = "Check";
            Tabelle_Version.Update(command, dsVersion);

            return true;
        }

        /// <summary>
        /// Target is version 2. Only version 1 gets the KEY_IMAGE TEXT column, and other non-2
        /// values are marked current directly.
        /// </summary>
        private static bool DKI_Auftrag(SQLiteCommand command)
        {
            var dsVersion = new Typ.TabelleVersion()
            {
                Name = Const.TabelleSql.DKI_AUFTRAG
            };
            Tabelle_Version.Select_Name(command, ref dsVersion);
            if (2 == dsVersion.Version) return true;

            if (dsVersion.Version == 1)
            {
                if (!Tabelle_Auftrag.Colum_ADD(
                    command,
                    Const.auftragFN.KEY_IMAGE,
                    "TEXT")) { return false; }
            }
            dsVersion.Version = 2;
            dsVersion.Info = "ImageKey";
            Tabelle_Version.Update(command, dsVersion);

            return true;
        }



        #endregion
    }
}
