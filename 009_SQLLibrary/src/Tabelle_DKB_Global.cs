/*
 * Reads and writes rows of a SQLite table whose name comes from a resource, with an index, four
 * text share fields and a second integer index. It can create the table, insert, update, read a
 * row by index, and add a missing column. Every method works on a SQLiteCommand supplied by the
 * caller and replaces its CommandText and parameters, so the caller owns the connection and any
 * transaction. Database errors are caught inside each method and reported as false.
 */
namespace SQL_Library
{
    using System;
    using System.Data.SQLite;
    
    public class Tabelle_DKB_Global
    {
        /// <summary>
        /// Read once from the resources when the class is first used; every statement in this class
        /// targets this table.
        /// </summary>
        private static string table = RESOURCE.Resource_Tabellen.Tabelle11_OSD_GLOBAL;

        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // Placeholders {1} and {3} give INTEGER for the two index columns and TEXT for the
                // four share fields; {2} is passed but used by no column. IF NOT EXISTS leaves an
                // existing table and its rows untouched.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} {1},
                                        {5} {3},
                                        {6} {3},
                                        {7} {3},
                                        {8} {3},
                                        {9} {1}
                                    )",
                                    table,
                                    "INTEGER", "INT", "TEXT",
                                    Const.dkbGlobalFN.IDX,
                                    Const.dkbGlobalFN.FREIGABE_NAME,
                                    Const.dkbGlobalFN.FREIGABE_BENUTZER,
                                    Const.dkbGlobalFN.FREIGABE_KENNWORT,
                                    Const.dkbGlobalFN.FREIGABE_DOMÄNE,
                                    Const.dkbGlobalFN.IDX_LAST_SYSTEM
                                );
                command.ExecuteNonQuery();

                // A false result from the version record makes Create report failure even though
                // the table has already been created.
                if (Tabelle_Version.SetFirst(command, table, 0, 2, "Add Domäne") == false)
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        //...........
        //  Insert
        //...........
        public static bool Insert(SQLiteCommand command, Typ.TabelleDkbGlobal ds)
        {
            try
            {
                // IDX comes from the caller, not from SQLite; Create gives the column no key or
                // unique constraint, so inserting the same IDX twice yields two rows.
                command.CommandText = string.Format(@"INSERT INTO {0} ({1},{2},{3},{4},{5},{6}) VALUES (@Idx,@FreigabeName,@FreigabeBenutzer,@FreigabeKennwort,@FreigabeDomaene,@IdxLastSystem)",
                                       table,
                                       Const.dkbGlobalFN.IDX,
                                       Const.dkbGlobalFN.FREIGABE_NAME,
                                       Const.dkbGlobalFN.FREIGABE_BENUTZER,
                                       Const.dkbGlobalFN.FREIGABE_KENNWORT,
                                       Const.dkbGlobalFN.FREIGABE_DOMÄNE,
                                       Const.dkbGlobalFN.IDX_LAST_SYSTEM);
                // The command is shared between calls, so parameters left from an earlier
                // statement are removed before the new ones are added.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@Idx", ds.IDX);
                // Null strings are stored as empty text, so later reads get "" rather than NULL.
                command.Parameters.AddWithValue("@FreigabeName", ds.Freigabe_Name ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeBenutzer", ds.Freigabe_Benutzer ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeKennwort", ds.Freigabe_Kennwort ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeDomaene", ds.Freigabe_Domäne ?? string.Empty);
                command.Parameters.AddWithValue("@IdxLastSystem", ds.IDX_Last_System);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        //...........
        //  Update
        //...........
        public static bool Update(SQLiteCommand command, Typ.TabelleDkbGlobal ds)
        {
            try
            {
                // SQLite takes the single-quoted names left of '=' as column identifiers. The row
                // is chosen by IDX; if none matches, nothing changes and the method still returns
                // true.
                command.CommandText = string.Format(@"UPDATE {0} SET '{2}'=@FreigabeName, '{3}'=@FreigabeBenutzer, '{4}'=@FreigabeKennwort, '{5}'=@FreigabeDomaene, '{6}'=@IdxLastSystem WHERE {1}=@Idx",
                                    table, 
                                    Const.dkbGlobalFN.IDX,
                                    Const.dkbGlobalFN.FREIGABE_NAME,
                                    Const.dkbGlobalFN.FREIGABE_BENUTZER,
                                    Const.dkbGlobalFN.FREIGABE_KENNWORT,
                                    Const.dkbGlobalFN.FREIGABE_DOMÄNE,
                                    Const.dkbGlobalFN.IDX_LAST_SYSTEM);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@Idx", ds.IDX);
                command.Parameters.AddWithValue("@FreigabeName", ds.Freigabe_Name ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeBenutzer", ds.Freigabe_Benutzer ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeKennwort", ds.Freigabe_Kennwort ?? string.Empty);
                command.Parameters.AddWithValue("@FreigabeDomaene", ds.Freigabe_Domäne ?? string.Empty);
                command.Parameters.AddWithValue("@IdxLastSystem", ds.IDX_Last_System);

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        //...........
        //  Select
        //...........
        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleDkbGlobal ds)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT * FROM {0} WHERE {1}=@Idx", table, Const.dkbSystemFN.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@Idx", ds.IDX);
                reader = command.ExecuteReader();
                // The result of Read is ignored: when no row matches, the column reads below throw
                // and the catch returns false; when several match, only the first is used.
                reader.Read();

                // ToString turns a NULL text column into "", but a NULL IDX_Last_System makes
                // Convert.ToInt32 throw after the four strings are already copied, so false comes
                // back with ds partly overwritten.
                ds.Freigabe_Name = reader[Const.dkbGlobalFN.FREIGABE_NAME].ToString();
                ds.Freigabe_Benutzer = reader[Const.dkbGlobalFN.FREIGABE_BENUTZER].ToString();
                ds.Freigabe_Kennwort = reader[Const.dkbGlobalFN.FREIGABE_KENNWORT].ToString();
                ds.Freigabe_Domäne = reader[Const.dkbGlobalFN.FREIGABE_DOMÄNE].ToString();
                ds.IDX_Last_System = Convert.ToInt32(reader[Const.dkbGlobalFN.IDX_LAST_SYSTEM]);

                // The reader is closed on both paths so it does not stay open on the shared
                // command.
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
        /// Makes sure a column exists: a one-row SELECT of it succeeds when present and returns
        /// true without changes. Any exception from that probe, whatever its cause, leads to an
        /// ALTER TABLE that adds the column with dataTyp; false only if that fails as well.
        /// </summary>
        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp)
        {
            SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format(@"SELECT {1} FROM {0} limit 1", table, colum);
                reader = command.ExecuteReader();
                // No row has to be read; running the statement without an error is enough to show
                // the column exists.
                reader.Close(); reader.Dispose();

                return true;
            }
            catch
            {
                try
                {
                    command.CommandText = string.Format(@"ALTER TABLE {0} ADD {1} {2}", table, colum, dataTyp);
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
}
