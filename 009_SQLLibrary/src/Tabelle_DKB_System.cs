/*
 * Keeps entries made of an image-info index plus Windows version, edition and architecture in a
 * SQLite table with an auto-increment key, and reads them back by key, by image-info index, by the
 * three text fields, or all at once. Public methods take a shared SQLiteCommand, replace its text
 * and parameters, and report database errors by returning false. Every read passes each row
 * through the private Select helper, so the mapping from columns to fields and its NULL handling
 * live in one place. Colum_ADD lets later code extend the table after creation.
 */
namespace SQL_Library
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    
    public class Tabelle_DKB_System
    {
        /// <summary>
        /// Table name read once from the resources; all statements here use it.
        /// </summary>
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle13_OSD_SYSTEM;
        
        public static bool Create(SQLiteCommand command, bool first = true)
        {
            try
            {
                // IDX is INTEGER PRIMARY KEY AUTOINCREMENT, so SQLite assigns it on insert and
                // does not reuse numbers of deleted rows. Of the type placeholders, {1} gives
                // INTEGER for the image-info index and {3} gives TEXT for the three Windows
                // fields; {2} is unused.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {1},
                                        {6} {3},
                                        {7} {3},
                                        {8} {3}
                                    )", tabelle, "INTEGER", "INT", "TEXT",
                                            RESOURCE.Resource_FeldnameDKB.System00_IDX,
                                            RESOURCE.Resource_FeldnameDKB.System01_IDX_WinImageInfo,
                                            RESOURCE.Resource_FeldnameDKB.System02_Windows_Version,
                                            RESOURCE.Resource_FeldnameDKB.System03_Windows_Edition,
                                            RESOURCE.Resource_FeldnameDKB.System04_Windows_Architektur);

                command.ExecuteNonQuery();

                // With first left at its default of true a version record is also written; passing
                // false creates the table without touching the version record.
                if (first == true)
                {
                    // The version record is keyed by Const.TabelleSql.DKI_DKB_SYSTEM rather than
                    // by the tabelle field, and a failure there turns the whole call into false.
                    if (Tabelle_Version.SetFirst(command, Const.TabelleSql.DKI_DKB_SYSTEM, 2, 1, "First") == false)
                        return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Probes the column with a one-row SELECT; success means it exists and nothing is changed.
        /// </summary>
        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT {1} FROM {0} limit 1", tabelle, colum);
                reader = command.ExecuteReader();
                reader.Close(); reader.Dispose();

                return true;
            }
            catch
            {
                try
                {
                    // Reached for any exception from the probe; if the column was present but the
                    // probe failed for another reason, this ALTER fails too and false is returned.
                    command.CommandText = string.Format(@"ALTER TABLE {0} ADD {1} {2}", tabelle, colum, dataTyp);
                    command.ExecuteNonQuery();

                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static bool Insert(SQLiteCommand command, Typ.TabelleDkbSystem ds)
        {
            try
            {
                // IDX is left out so SQLite generates it. ds.IDX is neither read nor filled with
                // the new key, so a caller that needs the key must read the row back, for example
                // with Select_IdxWinImageInfo or Select_Version.
                command.CommandText = string.Format(@"INSERT INTO {0} ({1},{2},{3},{4}) VALUES (@IdxWinImageInfo,@WindowsVersion,@WindowsEdition,@WindowsArchitektur)",
                                       tabelle,
                                       RESOURCE.Resource_FeldnameDKB.System01_IDX_WinImageInfo,
                                       RESOURCE.Resource_FeldnameDKB.System02_Windows_Version,
                                       RESOURCE.Resource_FeldnameDKB.System03_Windows_Edition,
                                       RESOURCE.Resource_FeldnameDKB.System04_Windows_Architektur);
                // Clears parameters left on the shared command by an earlier call.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@IdxWinImageInfo", ds.IDX_WinImageInfo);
                // Nulls become "", the same substitution Select_Version uses, so a record inserted
                // with null fields is found again by a lookup with null fields.
                command.Parameters.AddWithValue("@WindowsVersion", ds.Windows_Version ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsEdition", ds.Windows_Edition ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsArchitektur", ds.Windows_Architektur ?? string.Empty);
                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Update(SQLiteCommand command, Typ.TabelleDkbSystem ds)
        {
            try
            {
                // Overwrites every non-key column of the row whose IDX equals ds.IDX; an IDX that
                // matches nothing changes no row and still returns true.
                command.CommandText = string.Format(@"UPDATE {0} SET '{2}'=@IdxWinImageInfo, '{3}'=@WindowsVersion, '{4}'=@WindowsEdition, '{5}'=@WindowsArchitektur WHERE {1}=@Idx",
                                      tabelle,
                                      RESOURCE.Resource_FeldnameDKB.System00_IDX,
                                      RESOURCE.Resource_FeldnameDKB.System01_IDX_WinImageInfo,
                                      RESOURCE.Resource_FeldnameDKB.System02_Windows_Version,
                                      RESOURCE.Resource_FeldnameDKB.System03_Windows_Edition,
                                      RESOURCE.Resource_FeldnameDKB.System04_Windows_Architektur);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@Idx", ds.IDX);
                command.Parameters.AddWithValue("@IdxWinImageInfo", ds.IDX_WinImageInfo);
                command.Parameters.AddWithValue("@WindowsVersion", ds.Windows_Version ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsEdition", ds.Windows_Edition ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsArchitektur", ds.Windows_Architektur ?? string.Empty);

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends to the list without clearing it, so earlier contents stay. If a row cannot be
        /// mapped, false is returned and the rows read before it remain in the list.
        /// </summary>
        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabelleDkbSystem> list)
        {
            // This query has no parameters, and the text is set before the try, so only running
            // the reader is guarded.
            command.CommandText = string.Format("SELECT * FROM {0}", tabelle);
            SQLiteDataReader reader = null;

            try
            {
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    Typ.TabelleDkbSystem ds = new Typ.TabelleDkbSystem();

                    // Select works on the reader's current row, which the while condition has just
                    // advanced.
                    if (Select(reader, ref ds) == false)
                    {
                        reader.Close(); reader.Dispose();

                        return false;
                    }

                    list.Add(ds);
                }

                reader.Close(); reader.Dispose();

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
        /// Finds a row by version, edition and architecture; when several rows share them, only the
        /// first returned is used.
        /// </summary>
        public static bool Select_Version(SQLiteCommand command, ref Typ.TabelleDkbSystem ds)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}=@WindowsVersion AND {2}=@WindowsEdition AND {3}=@WindowsArchitektur",
                                       tabelle,
                                       RESOURCE.Resource_FeldnameDKB.System02_Windows_Version,
                                       RESOURCE.Resource_FeldnameDKB.System03_Windows_Edition,
                                       RESOURCE.Resource_FeldnameDKB.System04_Windows_Architektur);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@WindowsVersion", ds.Windows_Version ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsEdition", ds.Windows_Edition ?? string.Empty);
                command.Parameters.AddWithValue("@WindowsArchitektur", ds.Windows_Architektur ?? string.Empty);
                reader = command.ExecuteReader();
                // The result of Read is ignored. With no match, Select fails on its first column
                // read and returns false; ds stays unchanged because IDX is the first field it
                // assigns.
                reader.Read();

                bool ret = Select(reader, ref ds);

                reader.Close(); reader.Dispose();

                return ret;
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
        /// Looks up by key: ds.IDX is the input and the remaining fields are overwritten from the
        /// row.
        /// </summary>
        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleDkbSystem ds)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}=@Idx", tabelle, RESOURCE.Resource_FeldnameDKB.System00_IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@Idx", ds.IDX);
                reader = command.ExecuteReader();
                reader.Read();

                bool ret = Select(reader, ref ds);

                reader.Close(); reader.Dispose();

                return ret;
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
        /// Looks up by image-info index; if several rows share it, only the first returned is used.
        /// </summary>
        public static bool Select_IdxWinImageInfo(SQLiteCommand command, ref Typ.TabelleDkbSystem ds)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}=@IdxWinImageInfo", tabelle, RESOURCE.Resource_FeldnameDKB.System01_IDX_WinImageInfo);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@IdxWinImageInfo", ds.IDX_WinImageInfo);
                reader = command.ExecuteReader();
                reader.Read();

                bool ret = Select(reader, ref ds);

                reader.Close(); reader.Dispose();

                return ret;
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
        /// Maps the reader's current row into ds; the caller must have positioned the reader with
        /// Read. Convert.ToString turns NULL text columns into "".
        /// </summary>
        private static bool Select(SQLiteDataReader reader, ref Typ.TabelleDkbSystem ds)
        {
            try
            {
                // IDX has no fallback: if it cannot be read, the method returns false before any
                // field of ds changes.
                ds.IDX = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameDKB.System00_IDX]);
                // A NULL image-info index makes Convert.ToInt32 throw on DBNull; the inner catch
                // stores -1 instead, so the row still loads and Select returns true.
                try { ds.IDX_WinImageInfo = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameDKB.System01_IDX_WinImageInfo]); } catch { ds.IDX_WinImageInfo = -1; }
                ds.Windows_Version = Convert.ToString(reader[RESOURCE.Resource_FeldnameDKB.System02_Windows_Version]);
                ds.Windows_Edition = Convert.ToString(reader[RESOURCE.Resource_FeldnameDKB.System03_Windows_Edition]);
                ds.Windows_Architektur = Convert.ToString(reader[RESOURCE.Resource_FeldnameDKB.System04_Windows_Architektur]);

                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
