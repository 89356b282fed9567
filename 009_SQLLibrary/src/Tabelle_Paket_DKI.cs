/*
 * Creates the DKI package table with a trigger that removes a package's jobs when the package row
 * is deleted, inserts one package from a TabellePaket record and reads one back by its file name.
 * Every method runs on the caller's SQLiteCommand and replaces its CommandText. Insert and
 * Select_Dateiname also clear its Parameters first, so parameters left from earlier calls do no
 * harm. Writing turns booleans into 0/1 and Datum into invariant text in datumFormat, and reading
 * undoes exactly those conversions. An exception inside any method is caught and returned as
 * false.
 */
using System;
using System.Data.SQLite;
using System.Globalization;
using SQL_Library.Const;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    /// <summary>
    /// Software packages, one row per package file (DateiName). The flags are stored as 0 or 1,
    /// as the job planning SQL compares them.
    /// </summary>
    public class Tabelle_Paket_DKI
    {
        private static readonly string tabelle = Resource_Tabellen.Tabelle19_DKI_PAKET;
        private const string trigger = "TRIGGER_DKI_PAKET_DELETE";
        /// <summary>
        /// One format for both writing and parsing Datum. It keeps whole seconds only. Stored text
        /// in any other shape makes ParseExact in Select_Dateiname throw, and that read then
        /// returns false.
        /// </summary>
        private const string datumFormat = "yyyy-MM-dd HH:mm:ss";

        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // Placeholder {1} is the number type and {2} the text type. The three flags, the
                // return code, the priority and NotShown are numbers; all other columns are text.
                // IF NOT EXISTS leaves an existing table untouched, so a rerun against an older
                // table adds no columns.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {3} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {4} {2},
                                        {5} {2},
                                        {6} {2},
                                        {7} {2},
                                        {8} {2},
                                        {9} {1},
                                        {10} {1},
                                        {11} {1},
                                        {12} {1},
                                        {13} {2},
                                        {14} {1},
                                        {15} {2},
                                        {16} {2}
                                    )",
                                    tabelle, Resource_Main.DataTyp_Zahl, Resource_Main.DataTyp_Text,
                                    paketFN.IDX, paketFN.ID, paketFN.NAME, paketFN.VERSION, paketFN.CREATOR, paketFN.DATEINAME,
                                    paketFN.UNINSTALL, paketFN.KONFIGUARTIONSPAKET, paketFN.RETURCODE_OK, paketFN.PRIORITAET,
                                    paketFN.DATUM, paketFN.NOTSHOWN, paketFN.HINWEIS, paketFN.PAKETINI);
                command.ExecuteNonQuery();

                // The trigger is created after the table it watches, and the version is recorded
                // after both. There is no transaction, so a false from either step still leaves
                // the table created.
                if (!Create_Trigger(command)) return false;
                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 2, Const.Tabelle_Version.DKI_PAKET.AKTUELL.Info)) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Version 2: deleting a package deletes its jobs.
        /// </summary>
        public static bool Create_Trigger(SQLiteCommand command)
        {
            try
            {
                // After a package row is deleted, every job row whose package index equals the
                // deleted row's IDX is deleted with it. IF NOT EXISTS makes this call harmless on
                // a database that already has the trigger.
                command.CommandText = string.Format(@"CREATE TRIGGER IF NOT EXISTS {0} AFTER DELETE ON {1}
                                    BEGIN
                                        DELETE FROM {2} WHERE {3} = OLD.{4};
                                    END",
                                    trigger, tabelle, TabelleSql.QUATEREX_AUFTRAG, auftragFN.IDX_PAKET, paketFN.IDX);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Insert(SQLiteCommand command, Typ.TabellePaket ds)
        {
            try
            {
                // IDX is not listed, so AUTOINCREMENT assigns it. The new key is not read back
                // here, and TabellePaket has no field to hold it.
                command.CommandText = string.Format(@"INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7},{8},{9},{10},{11},{12},{13}) 
                                    VALUES (@id,@name,@version,@creator,@dateiName,@uninstall,@konfigurationspaket,@returCodeOK,@prioritaet,@datum,@notShown,@hinweis,@paketIni)",
                                    tabelle,
                                    paketFN.ID, paketFN.NAME, paketFN.VERSION, paketFN.CREATOR, paketFN.DATEINAME,
                                    paketFN.UNINSTALL, paketFN.KONFIGUARTIONSPAKET, paketFN.RETURCODE_OK, paketFN.PRIORITAET,
                                    paketFN.DATUM, paketFN.NOTSHOWN, paketFN.HINWEIS, paketFN.PAKETINI);
                command.Parameters.Clear();
                // Null strings are stored as empty text, so a record read back has "" where null
                // was written.
                command.Parameters.AddWithValue("@id", ds.ID ?? string.Empty);
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@version", ds.Version ?? string.Empty);
                command.Parameters.AddWithValue("@creator", ds.Creator ?? string.Empty);
                command.Parameters.AddWithValue("@dateiName", ds.DateiName ?? string.Empty);
                // Convert.ToInt32 of a bool gives 1 for true and 0 for false. Select_Dateiname
                // turns these back into bools with != 0.
                command.Parameters.AddWithValue("@uninstall", Convert.ToInt32(ds.Uninstall));
                command.Parameters.AddWithValue("@konfigurationspaket", Convert.ToInt32(ds.Konfigurationspaket));
                // The value is widened to long so that a return code above int.MaxValue keeps its
                // value: 3000000000 is stored as 3000000000, and Convert.ToUInt32 restores it on
                // reading.
                command.Parameters.AddWithValue("@returCodeOK", (long)ds.ReturCodeOK);
                command.Parameters.AddWithValue("@prioritaet", ds.Prioritaet);
                // Invariant culture keeps the text independent of the machine's regional settings.
                // Fractions of a second are dropped here.
                command.Parameters.AddWithValue("@datum", ds.Datum.ToString(datumFormat, CultureInfo.InvariantCulture));
                command.Parameters.AddWithValue("@notShown", Convert.ToInt32(ds.NotShown));
                command.Parameters.AddWithValue("@hinweis", ds.Hiweis ?? string.Empty);
                command.Parameters.AddWithValue("@paketIni", ds.PaketIni ?? string.Empty);
                // Nothing stops two rows from having the same DateiName. Select_Dateiname then
                // fills ds from only the first row the query returns.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills ds from the first package with ds.DateiName; false when there is none.
        /// </summary>
        public static bool Select_Dateiname(SQLiteCommand command, ref Typ.TabellePaket ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@dateiName", tabelle, paketFN.DATEINAME);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@dateiName", ds.DateiName ?? string.Empty);
                reader = command.ExecuteReader();
                // When no row matches, found is false and ds keeps the values the caller passed
                // in.
                var found = reader.Read();
                if (found)
                {
                    ds.ID = Convert.ToString(reader[paketFN.ID]);
                    ds.Name = Convert.ToString(reader[paketFN.NAME]);
                    ds.Version = Convert.ToString(reader[paketFN.VERSION]);
                    ds.Creator = Convert.ToString(reader[paketFN.CREATOR]);
                    ds.DateiName = Convert.ToString(reader[paketFN.DATEINAME]);
                    ds.Uninstall = Convert.ToInt32(reader[paketFN.UNINSTALL]) != 0;
                    ds.Konfigurationspaket = Convert.ToInt32(reader[paketFN.KONFIGUARTIONSPAKET]) != 0;
                    ds.ReturCodeOK = Convert.ToUInt32(reader[paketFN.RETURCODE_OK]);
                    ds.Prioritaet = Convert.ToInt32(reader[paketFN.PRIORITAET]);
                    // A Datum text not in datumFormat throws here. Because ds is passed by ref,
                    // the fields assigned above are already overwritten when the catch returns
                    // false.
                    ds.Datum = DateTime.ParseExact(Convert.ToString(reader[paketFN.DATUM]), datumFormat, CultureInfo.InvariantCulture);
                    ds.NotShown = Convert.ToInt32(reader[paketFN.NOTSHOWN]) != 0;
                    ds.Hiweis = Convert.ToString(reader[paketFN.HINWEIS]);
                    ds.PaketIni = Convert.ToString(reader[paketFN.PAKETINI]);
                }
                // The reader is closed before returning, so the caller's command is free for its
                // next statement.
                reader.Close();
                reader.Dispose();
                return found;
            }
            catch
            {
                // reader is still null when ExecuteReader itself threw, so only a reader that was
                // actually opened gets closed.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                return false;
            }
        }
    }
}
