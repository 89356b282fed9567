/*
 * Stores and reads rows of one SQLite table whose table and column names all come from resource
 * strings, mapping each row to a TabelleWinImageInfo. Every method takes a caller-supplied
 * SQLiteCommand, overwrites its CommandText, and reports success as a bool, turning any exception
 * into false. Create has to run before the other methods so that the table exists; with first set,
 * it also registers the table through Tabelle_Version. Insert adds one row, the Select methods
 * read rows back, and the Delete methods remove rows by IDX or by IDX_ImageOrdner.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using SQL_Library.RESOURCE;
using SQL_Library.Typ;

namespace SQL_Library
{
    public class Tabelle_OSD_WinImageInfo
    {
        /// <summary>
        /// The table name is read once when the type is initialised and is shared by every
        /// statement below.
        /// </summary>
        private static readonly string tabelle = Resource_Tabellen.Tabelle13_OSD_WINIMAGE_INFO;

        public static bool Create(SQLiteCommand command, bool first = true)
        {
            try
            {
                // {0} is the table, {1} types the IDX_ImageOrdner column and {3} types the six
                // text columns. IDX is an autoincrement primary key, and IF NOT EXISTS lets
                // repeated calls leave an existing table and its rows untouched.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {1},
                                        {6} {3},
                                        {7} {3},
                                        {8} {3},
                                        {9} {3},
                                        {10} {3},
                                        {11} {3}
                                    )",
                        tabelle, "INTEGER", "INT", "TEXT", Resource_FeldnameDKB.WinImageInfo00_IDX, Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner,
                        Resource_FeldnameDKB.WinImageInfo02_IndexName, Resource_FeldnameDKB.WinImageInfo03_Name, Resource_FeldnameDKB.WinImageInfo04_Beschreibung, Resource_FeldnameDKB.WinImageInfo05_Version, Resource_FeldnameDKB.WinImageInfo06_Architektur, Resource_FeldnameDKB.WinImageInfo07_Show);

                command.ExecuteNonQuery();

                // SetFirst runs only when first is true. If it fails, Create returns false even
                // though the table was already created above.
                if (first)
                {
                    if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First")) return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Insert(SQLiteCommand command, TabelleWinImageInfo ds)
        {
            try
            {
                // IDX is left out so SQLite assigns it through AUTOINCREMENT. Column names are
                // formatted into the text, while all values are bound as parameters.
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5},{6},{7}) VALUES (@idxImageOrdner,@index,@name,@beschreibung,@version,@architektur,@show)",
                        tabelle, Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner, Resource_FeldnameDKB.WinImageInfo02_IndexName, Resource_FeldnameDKB.WinImageInfo03_Name,
                        Resource_FeldnameDKB.WinImageInfo04_Beschreibung, Resource_FeldnameDKB.WinImageInfo05_Version, Resource_FeldnameDKB.WinImageInfo06_Architektur, Resource_FeldnameDKB.WinImageInfo07_Show);
                // The command is shared with other calls, so parameters left over from an earlier
                // statement are dropped before binding.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@idxImageOrdner", ds.IDX_ImageOrdner);
                // Null strings are stored as empty strings, so reading them back yields "" rather
                // than null. Note that the Achitektur property feeds the Architektur column.
                command.Parameters.AddWithValue("@index", ds.Index ?? string.Empty);
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@beschreibung", ds.Beschreibung ?? string.Empty);
                command.Parameters.AddWithValue("@version", ds.Version ?? string.Empty);
                command.Parameters.AddWithValue("@architektur", ds.Achitektur ?? string.Empty);
                command.Parameters.AddWithValue("@show", ds.Show ?? string.Empty);
                command.ExecuteNonQuery();
                // Clearing again on both the success and failure paths returns the command without
                // stale parameters.
                command.Parameters.Clear();
                return true;
            }
            catch
            {
                command.Parameters.Clear();
                return false;
            }
        }

        /// <summary>
        /// Rows are appended, and the list is not cleared first. If an exception occurs partway
        /// through, the rows added before it stay in the list and the method returns false.
        /// </summary>
        public static bool Select_All(SQLiteCommand command, ref List<TabelleWinImageInfo> list)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0}", tabelle);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    // Convert.ToInt32 narrows the integer that SQLite returns for IDX and
                    // IDX_ImageOrdner. For a NULL text column, ToString on DBNull gives an empty
                    // string.
                    TabelleWinImageInfo ds = new TabelleWinImageInfo
                    {
                        IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKB.WinImageInfo00_IDX]),
                        IDX_ImageOrdner = System.Convert.ToInt32(reader[Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner]),
                        Index = reader[Resource_FeldnameDKB.WinImageInfo02_IndexName].ToString(),
                        Name = reader[Resource_FeldnameDKB.WinImageInfo03_Name].ToString(),
                        Beschreibung = reader[Resource_FeldnameDKB.WinImageInfo04_Beschreibung].ToString(),
                        Version = reader[Resource_FeldnameDKB.WinImageInfo05_Version].ToString(),
                        Achitektur = reader[Resource_FeldnameDKB.WinImageInfo06_Architektur].ToString(),
                        Show = reader[Resource_FeldnameDKB.WinImageInfo07_Show].ToString()
                    };

                    list.Add(ds);
                }

                // The reader is released before the caller reuses the command for its next
                // statement.
                reader.Close();
                reader.Dispose();

                return true;
            }
            catch
            {
                // reader is still null when ExecuteReader itself threw, so nothing needs closing
                // in that case.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }
        }

        /// <summary>
        /// Works in place on ds: its IDX_ImageOrdner and Show act as the filter, and its text
        /// fields are overwritten from the first matching row. IDX and IDX_ImageOrdner on ds are
        /// not changed.
        /// </summary>
        public static bool Select_idxImageOrdnerShow(SQLiteCommand command, ref TabelleWinImageInfo ds)
        {
            SQLiteDataReader reader = null;

            try
            {
                // IDX_ImageOrdner is formatted in as a quoted literal, while Show is bound as a
                // parameter. For example, IDX_ImageOrdner 7 with Show "1" gives WHERE column='7'
                // AND column=@show, and the column's INTEGER affinity lets '7' match the stored 7.
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}='{3}' AND {2}=@show", 
                    tabelle, Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner, Resource_FeldnameDKB.WinImageInfo07_Show, ds.IDX_ImageOrdner);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@show", ds.Show ?? string.Empty);

                reader = command.ExecuteReader();
                // Binding is finished once the reader is open, so the parameters can be cleared
                // here.
                command.Parameters.Clear();
                
                // Only one row is read, so further matches are ignored.
                reader.Read();
               
                ds.Index = reader[Resource_FeldnameDKB.WinImageInfo02_IndexName].ToString();
                ds.Name = reader[Resource_FeldnameDKB.WinImageInfo03_Name].ToString();
                ds.Beschreibung = reader[Resource_FeldnameDKB.WinImageInfo04_Beschreibung].ToString();
                ds.Version = reader[Resource_FeldnameDKB.WinImageInfo05_Version].ToString();
                ds.Achitektur = reader[Resource_FeldnameDKB.WinImageInfo06_Architektur].ToString();
                ds.Show = reader[Resource_FeldnameDKB.WinImageInfo07_Show].ToString();
               
                reader.Close();
                reader.Dispose();

                return true;
            }
            catch
            {
                // The exception may occur before the clear above, so parameters are cleared here
                // as well.
                command.Parameters.Clear();

                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }
        }

        /// <summary>
        /// Same mapping as Select_All, but limited to a single IDX_ImageOrdner; for example, 3
        /// gives WHERE column='3'. Matching rows are appended to the caller's list.
        /// </summary>
        public static bool Select_idxImageOrdner(SQLiteCommand command, int idx_ImageOrdner, ref List<TabelleWinImageInfo> list)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}='{2}'", tabelle, Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner, idx_ImageOrdner);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    TabelleWinImageInfo ds = new TabelleWinImageInfo
                    {
                        IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKB.WinImageInfo00_IDX]),
                        IDX_ImageOrdner = System.Convert.ToInt32(reader[Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner]),
                        Index = reader[Resource_FeldnameDKB.WinImageInfo02_IndexName].ToString(),
                        Name = reader[Resource_FeldnameDKB.WinImageInfo03_Name].ToString(),
                        Beschreibung = reader[Resource_FeldnameDKB.WinImageInfo04_Beschreibung].ToString(),
                        Version = reader[Resource_FeldnameDKB.WinImageInfo05_Version].ToString(),
                        Achitektur = reader[Resource_FeldnameDKB.WinImageInfo06_Architektur].ToString(),
                        Show = reader[Resource_FeldnameDKB.WinImageInfo07_Show].ToString()
                    };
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

        /// <summary>
        /// Removes at most one row because IDX is the primary key. When no row matches, the table
        /// is unchanged and the method still returns true, since the affected-row count is not
        /// checked.
        /// </summary>
        public static bool Delete_Idx(SQLiteCommand command, int idx)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}", tabelle, Resource_FeldnameDKB.WinImageInfo00_IDX, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes every row carrying this IDX_ImageOrdner value, and returns true even when none
        /// exist.
        /// </summary>
        public static bool Delete_IdxImageOrdner(SQLiteCommand command, int idxImageOrdner)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}", tabelle, Resource_FeldnameDKB.WinImageInfo01_IDX_ImageOrdner, idxImageOrdner);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

}
