/*
 * Stores installation settings in one SQLite table whose layout is driven by the felder array.
 * Create turns felder into the column list, Insert and Update turn it into parameters @p0 to @p32,
 * and Select_All reads each row into a Typ.TabelleDkbEinstellungen by those names. Position i in
 * felder, in the text array and in SetParameters' value array all refer to the same column. Adding
 * or moving a column therefore means changing all three, plus Select_All's initializer, together.
 * Every method reuses the caller's SQLiteCommand, replacing its CommandText, and reports failure
 * as false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    /// <summary>
    /// Installation settings (version 5 on): one row per setting, linking system, users, group,
    /// guard password, registration (WinReg), master, logon domain and licence rows by IDX.
    /// </summary>
    public class Tabelle_DKB_Einstellungen
    {
        /// <summary>
        /// The new settings table; only Colum_ADD works on a table named by its caller.
        /// </summary>
        private static readonly string tabelle = Resource_Tabellen.Tabelle14_OSD_EINSTELLUNGEN;

        // Data columns in the order of Insert's and Update's parameters @p0..@p32. The column
        // Einstellung33_System_Check is created but nothing reads or writes it.
        private static readonly string[] felder =
        {
            Resource_FeldnameDKB.Einstellung01_Name,
            Resource_FeldnameDKB.Einstellung02_Image_Ordner,
            Resource_FeldnameDKB.Einstellung03_IDX_System,
            Resource_FeldnameDKB.Einstellung10_IDX_WinReg,
            Resource_FeldnameDKB.Einstellung05_IDX_Benutzer_Admin,
            Resource_FeldnameDKB.Einstellung06_IDX_Benutzer_Standard,
            Resource_FeldnameDKB.Einstellung07_IDX_Benutzer_DKI,
            Resource_FeldnameDKB.Einstellung08_IDX_Gruppe,
            Resource_FeldnameDKB.Einstellung09_IDX_PCW_Kennwort,
            Resource_FeldnameDKB.Einstellung11_IDX_Master,
            Resource_FeldnameDKB.Einstellung12_Aufteilung_Festplatte,
            Resource_FeldnameDKB.Einstellung13_PartitionC_Groesse,
            Resource_FeldnameDKB.Einstellung14_PartitionC_Name,
            Resource_FeldnameDKB.Einstellung15_PartitionD_Groesse,
            Resource_FeldnameDKB.Einstellung16_PartitionD_Name,
            Resource_FeldnameDKB.Einstellung17_PcName_Individuell,
            Resource_FeldnameDKB.Einstellung18_PcName_Stamm,
            Resource_FeldnameDKB.Einstellung19_Desktop_Computer,
            Resource_FeldnameDKB.Einstellung20_Desktop_Benutzerdateien,
            Resource_FeldnameDKB.Einstellung21_Desktop_Netzwerk,
            Resource_FeldnameDKB.Einstellung22_Desktop_Papierkorb,
            Resource_FeldnameDKB.Einstellung23_Desktop_Systemsteuerung,
            Resource_FeldnameDKB.Einstellung24_EigeneDateien_Umlenken,
            Resource_FeldnameDKB.Einstellung25_AdminKonto_Aktivieren,
            Resource_FeldnameDKB.Einstellung26_PCW_Setupverzeichnis,
            Resource_FeldnameDKB.Einstellung27_Guard_SetupPathX86,
            Resource_FeldnameDKB.Einstellung28_Guard_SetupPathX64,
            Resource_FeldnameDKB.Einstellung29_PCW_Schutz,
            Resource_FeldnameDKB.Einstellung30_DKD_Install,
            Resource_FeldnameDKB.Einstellung31_IDX_LogonDomain,
            Resource_FeldnameDKB.Einstellung32_Guard_Install,
            Resource_FeldnameDKB.Einstellung34_DKI_Install,
            Resource_FeldnameDKB.Einstellung35_IDX_Lizenz,
        };

        // Text columns; all others hold numbers or 0/1 flags.
        private static readonly int[] text = { 0, 1, 12, 14, 16, 24, 25, 26 };

        /// <summary>
        /// Creates the table in its current shape (version 7).
        /// </summary>
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // AUTOINCREMENT makes SQLite pick a key larger than any the table has used, so the
                // IDX of a deleted row is not handed out again.
                var spalten = Resource_FeldnameDKB.Einstellung00_IDX + " INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT";
                // An index found in text gets TEXT, every other index INTEGER. For example, i=12
                // gives PartitionC_Name TEXT and i=11 gives PartitionC_Groesse INTEGER.
                for (int i = 0; i < felder.Length; i++)
                    spalten += ", " + felder[i] + " " + (Array.IndexOf(text, i) >= 0 ? Resource_Main.DataTyp_Text : Resource_Main.DataTyp_Zahl);
                // Appended after the loop, so this column lies outside felder and outside every
                // parameter list.
                spalten += ", " + Resource_FeldnameDKB.Einstellung33_System_Check + " " + Resource_Main.DataTyp_Zahl;
                // IF NOT EXISTS leaves an existing table untouched, so columns missing from an
                // older file must be added through Colum_ADD.
                command.CommandText = string.Format("CREATE TABLE IF NOT EXISTS {0} ({1})", tabelle, spalten);
                command.ExecuteNonQuery();

                // If SetFirst fails, the method returns false even though the table now exists;
                // under Syncron_TestFirst's transaction the whole set is then not committed.
                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 7, "DKI_Install")) return false;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Same probe-then-ALTER pattern as the other tables, on the table named by the caller
        /// (the old or the new settings table).
        /// </summary>
        public static bool Colum_ADD(SQLiteCommand command, string tabelleName, string colum, string dataTyp)
        {
            try
            {
                // Selecting a column that does not exist throws, which leads to the ALTER branch.
                // An empty table still succeeds, since Read merely returns false.
                command.CommandText = string.Format("SELECT {1} FROM {0} limit 1", tabelleName, colum);
                SQLiteDataReader reader = command.ExecuteReader();
                reader.Read();
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                try
                {
                    // Reached on any failure of the probe. If the table itself is missing, this
                    // also fails and the method returns false. Existing rows get NULL in the new
                    // column.
                    command.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", tabelleName, colum, dataTyp);
                    command.ExecuteNonQuery();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// IDX is assigned by SQLite.
        /// </summary>
        public static bool Insert(SQLiteCommand command, Typ.TabelleDkbEinstellungen ds)
        {
            try
            {
                var werte = "@p0";
                // Builds the placeholders; with 33 entries in felder, werte ends as
                // "@p0,@p1,...,@p32".
                for (int i = 1; i < felder.Length; i++) werte += ",@p" + i;
                // IDX is not in felder, so SQLite assigns it and the new value is not read back.
                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", tabelle, string.Join(",", felder), werte);
                // SetParameters clears the command's parameters first, so nothing from an earlier
                // statement on the shared command stays bound.
                SetParameters(command, ds);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes every column of the row whose IDX equals ds.IDX.
        /// </summary>
        public static bool Update(SQLiteCommand command, Typ.TabelleDkbEinstellungen ds)
        {
            try
            {
                var set = felder[0] + "=@p0";
                for (int i = 1; i < felder.Length; i++) set += ", " + felder[i] + "=@p" + i;
                // If no row has the given IDX, nothing changes and the method still returns true.
                command.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}=@idx", tabelle, set, Resource_FeldnameDKB.Einstellung00_IDX);
                SetParameters(command, ds);
                // Added after SetParameters, because SetParameters clears the collection.
                command.Parameters.AddWithValue("@idx", ds.IDX);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends every row to the caller's list. Columns added by Update hold NULL in older
        /// rows; they read as -1 (IDX links), 0, false or "".
        /// </summary>
        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabelleDkbEinstellungen> list)
        {
            // Declared outside try so that the catch block can close a reader opened before the
            // failure.
            SQLiteDataReader reader = null;
            try
            {
                // A file still missing one of felder's columns makes the first lookup by that name
                // throw. The method then returns false, but rows already added stay in the list.
                command.CommandText = string.Format("SELECT * FROM {0}", tabelle);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // NULL gives the fallback passed in; for example, NULL in IDX_Lizenz gives -1
                    // and NULL in PartitionC_Groesse gives 0.
                    Func<int, int, int> zahl = (i, wennNull) => reader[felder[i]] is DBNull ? wennNull : Convert.ToInt32(reader[felder[i]]);
                    // NULL and 0 both read as false; any other number reads as true.
                    Func<int, bool> jaNein = i => !(reader[felder[i]] is DBNull) && Convert.ToInt32(reader[felder[i]]) != 0;
                    Func<int, string> txt = i => Convert.ToString(reader[felder[i]]);

                    var ds = new Typ.TabelleDkbEinstellungen
                    {
                        IDX = Convert.ToInt32(reader[Resource_FeldnameDKB.Einstellung00_IDX]),
                        Name = txt(0),
                        ImageOrdner = txt(1),
                        IDX_System = zahl(2, -1),
                        IDX_WinReg = zahl(3, -1),
                        IDX_Admin = zahl(4, -1),
                        IDX_Benutzer_Standard = zahl(5, -1),
                        IDX_Benutzer_DKI = zahl(6, -1),
                        IDX_Gruppe = zahl(7, -1),
                        IDX_Guard_Kennwort = zahl(8, -1),
                        IDX_Master = zahl(9, -1),
                        AufteilungHDD = zahl(10, 0),
                        PartitonC_Groesse = zahl(11, 0),
                        PartitonC_Name = txt(12),
                        PartitonD_Groesse = zahl(13, 0),
                        PartitonD_Name = txt(14),
                        PcName_Individuell = jaNein(15),
                        PcName_Stamm = txt(16),
                        Desktop_Computer = jaNein(17),
                        Desktop_Benutzerdateien = jaNein(18),
                        Desktop_Netzwerk = jaNein(19),
                        Desktop_Papierkorb = jaNein(20),
                        Desktop_Systemsteuerung = jaNein(21),
                        EigeneDateien_Umlenken = jaNein(22),
                        AdminKonto_Aktivieren = jaNein(23),
                        Guard_Setupverzeichnis = txt(24),
                        Guard_SetupPathX86 = txt(25),
                        Guard_SetupPathX64 = txt(26),
                        Guard_Schutz = jaNein(27),
                        DKD_Install = jaNein(28),
                        IDX_LogonDomain = zahl(29, -1),
                        Guard_Install = jaNein(30),
                        DKI_Install = jaNein(31),
                        IDX_Lizenz = zahl(32, -1),
                    };
                    // The list is only appended to. A null list throws here on the first row and
                    // the method returns false; on an empty table it returns true.
                    list.Add(ds);
                }
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                return false;
            }
        }

        private static void SetParameters(SQLiteCommand command, Typ.TabelleDkbEinstellungen ds)
        {
            // The order must match felder exactly. A null string is written as "", so the text
            // columns never receive NULL from Insert or Update.
            object[] werte =
            {
                ds.Name ?? string.Empty, ds.ImageOrdner ?? string.Empty, ds.IDX_System, ds.IDX_WinReg,
                ds.IDX_Admin, ds.IDX_Benutzer_Standard, ds.IDX_Benutzer_DKI, ds.IDX_Gruppe, ds.IDX_Guard_Kennwort, ds.IDX_Master,
                ds.AufteilungHDD, ds.PartitonC_Groesse, ds.PartitonC_Name ?? string.Empty, ds.PartitonD_Groesse, ds.PartitonD_Name ?? string.Empty,
                ds.PcName_Individuell, ds.PcName_Stamm ?? string.Empty,
                ds.Desktop_Computer, ds.Desktop_Benutzerdateien, ds.Desktop_Netzwerk, ds.Desktop_Papierkorb, ds.Desktop_Systemsteuerung,
                ds.EigeneDateien_Umlenken, ds.AdminKonto_Aktivieren,
                ds.Guard_Setupverzeichnis ?? string.Empty, ds.Guard_SetupPathX86 ?? string.Empty, ds.Guard_SetupPathX64 ?? string.Empty,
                ds.Guard_Schutz, ds.DKD_Install, ds.IDX_LogonDomain, ds.Guard_Install, ds.DKI_Install, ds.IDX_Lizenz,
            };
            command.Parameters.Clear();
            // Booleans are bound as 1 or 0 (true becomes 1); every other value is bound as it is.
            for (int i = 0; i < werte.Length; i++)
                command.Parameters.AddWithValue("@p" + i, werte[i] is bool ? Convert.ToInt32(werte[i]) : werte[i]);
        }
    }
}
