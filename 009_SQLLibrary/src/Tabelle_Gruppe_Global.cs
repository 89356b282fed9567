/*
 * Keeps the room tree in one SQLite table and maps its rows to Typ.TabelleGruppe. Create builds
 * the table, writes or resets seed row 0 and passes version 2 to Tabelle_Version.SetFirst. Insert
 * and Update share SetParameters. Select_IDX, Select_HDG_ID and Select_NameShow hand one key
 * column and value to the private Select, and Delete_IDX and Delete_hdgID do the same with Delete;
 * both bind that value as @value. Every method rewrites the caller's SQLiteCommand. The HDG ids
 * are uint in the object and long in the table, and Get_Reader converts them back.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    /// <summary>
    /// Rooms (groups) of computers. Name is the dotted path of the room, NameShow its own name,
    /// HDG_ID and HDG_ID_PARENTS the room ids of the service, IDX_PARENTS the local IDX of the
    /// parent room (-1 at the top). Row 0 is a seed row meaning "no room".
    /// </summary>
    public class Tabelle_Gruppe_Global
    {
        private static readonly string tabelle = Resource_Tabellen.Tabelle01_GLOBAL_GROUPS;

        /// <summary>
        /// With setFirst false, only the table and the seed row are written, and the version table
        /// is left as it is.
        /// </summary>
        public static bool Create(SQLiteCommand command, bool setFirst = true)
        {
            try
            {
                // Two statements in one command. INSERT OR REPLACE on IDX 0 means a repeated
                // Create resets row 0 to ('', '', -1, 0, 0) and keeps every other row.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {3} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {4} {2},
                                        {5} {2},
                                        {6} {1},
                                        {7} {1},
                                        {8} {1}
                                    );
                                    INSERT OR REPLACE INTO {0} ({3},{4},{5},{6},{7},{8}) Values(0,'','',-1,0,0)",
                                    tabelle,
                                    Resource_Main.DataTyp_Zahl,
                                    Resource_Main.DataTyp_Text,
                                    Resource_FeldnameGlobal.Group00_IDX,
                                    Resource_FeldnameGlobal.Group01_Name,
                                    Resource_FeldnameGlobal.Group02_NameShow,
                                    Resource_FeldnameGlobal.Group03_IDX_PARENTS,
                                    Resource_FeldnameGlobal.Group04_HDG_ID,
                                    Resource_FeldnameGlobal.Group05_HDG_ID_PARENTS);
                command.ExecuteNonQuery();

                // Returning here skips SetFirst, so the version table is not touched.
                if (!setFirst) return true;
                // The table is created with the columns of the current version, see Update.GLOBAL_Group.
                if (!Tabelle_Version.SetFirst(command, tabelle, 1, Convert.ToInt32(Resource_Tabelle_Version.Version02), Const.Tabelle_Version.GLOBAL_GROUP.AKTUELL.Info)) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Probes the column with a one-row SELECT and adds it only when the probe throws. An empty
        /// table passes the probe, because Read simply returns false.
        /// </summary>
        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp)
        {
            try
            {
                command.CommandText = string.Format("SELECT {1} FROM {0} limit 1", tabelle, colum);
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
                    // Rows already in the table get NULL in the new column, which Get_Reader maps
                    // to defaults.
                    command.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", tabelle, colum, dataTyp);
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
        /// IDX is assigned by SQLite and not read back.
        /// </summary>
        public static bool Insert(SQLiteCommand command, Typ.TabelleGruppe ds)
        {
            try
            {
                // IDX is left out; AUTOINCREMENT gives a value above any used so far, so new rows
                // start above the seed row 0.
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3},{4},{5}) VALUES (@name,@nameShow,@idxParents,@hdgId,@hdgIdParents)",
                                                tabelle,
                                                Resource_FeldnameGlobal.Group01_Name,
                                                Resource_FeldnameGlobal.Group02_NameShow,
                                                Resource_FeldnameGlobal.Group03_IDX_PARENTS,
                                                Resource_FeldnameGlobal.Group04_HDG_ID,
                                                Resource_FeldnameGlobal.Group05_HDG_ID_PARENTS);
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
        public static bool Update(SQLiteCommand command, Typ.TabelleGruppe ds)
        {
            try
            {
                // Every column but IDX is overwritten, so fields left unset in ds replace stored
                // values.
                command.CommandText = string.Format("UPDATE {0} SET {2}=@name, {3}=@nameShow, {4}=@idxParents, {5}=@hdgId, {6}=@hdgIdParents WHERE {1}=@idx",
                                                tabelle,
                                                Resource_FeldnameGlobal.Group00_IDX,
                                                Resource_FeldnameGlobal.Group01_Name,
                                                Resource_FeldnameGlobal.Group02_NameShow,
                                                Resource_FeldnameGlobal.Group03_IDX_PARENTS,
                                                Resource_FeldnameGlobal.Group04_HDG_ID,
                                                Resource_FeldnameGlobal.Group05_HDG_ID_PARENTS);
                SetParameters(command, ds);
                // Added after SetParameters, because SetParameters clears the collection.
                command.Parameters.AddWithValue("@idx", ds.IDX);
                // If no row matches @idx, nothing changes and the method still returns true.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends every row, the seed row 0 included, to the caller's list without clearing it.
        /// </summary>
        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabelleGruppe> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                // Parameters left on the command from earlier calls are not cleared, but this
                // statement has no placeholders for them.
                command.CommandText = string.Format("SELECT * FROM {0}", tabelle);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    var ds = new Typ.TabelleGruppe();
                    // A failing conversion in Get_Reader ends the loop in the catch block, leaving
                    // the rows read so far in the list.
                    Get_Reader(reader, ref ds);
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
        /// Uses ds.IDX as the key and, on a match, overwrites every field of ds with the stored
        /// row.
        /// </summary>
        public static bool Select_IDX(SQLiteCommand command, ref Typ.TabelleGruppe ds)
        {
            return Select(command, Resource_FeldnameGlobal.Group00_IDX, ds.IDX, ref ds);
        }

        public static bool Select_HDG_ID(SQLiteCommand command, ref Typ.TabelleGruppe ds)
        {
            // Cast to long to match how SetParameters stores HDG_ID; for example, 4000000000 stays
            // positive instead of wrapping.
            return Select(command, Resource_FeldnameGlobal.Group04_HDG_ID, (long)ds.HDG_ID, ref ds);
        }

        public static bool Select_NameShow(SQLiteCommand command, ref Typ.TabelleGruppe ds)
        {
            // A null NameShow is searched as "", the same value Insert stores for null, so it can
            // match the seed row 0.
            return Select(command, Resource_FeldnameGlobal.Group02_NameShow, ds.NameShow ?? string.Empty, ref ds);
        }

        public static bool Delete_IDX(SQLiteCommand command, int idx)
        {
            // Deleting IDX 0 removes the seed row; a later Create writes it again.
            return Delete(command, Resource_FeldnameGlobal.Group00_IDX, idx);
        }

        public static bool Delete_hdgID(SQLiteCommand command, string hdgId)
        {
            // A null id is sent as "".
            return Delete(command, Resource_FeldnameGlobal.Group04_HDG_ID, hdgId ?? string.Empty);
        }

        /// <summary>
        /// Fills ds from the first row whose column equals the value; false when none matches,
        /// with ds unchanged.
        /// </summary>
        private static bool Select(SQLiteCommand command, string colum, object value, ref Typ.TabelleGruppe ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@value", tabelle, colum);
                command.Parameters.Clear();
                // Clearing first keeps parameters bound by earlier statements on the shared
                // command from staying attached.
                command.Parameters.AddWithValue("@value", value);
                reader = command.ExecuteReader();
                // Only the first row returned is used; without ORDER BY, which one comes first
                // when several match is up to SQLite.
                var found = reader.Read();
                if (found) Get_Reader(reader, ref ds);
                reader.Close();
                reader.Dispose();
                return found;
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

        private static bool Delete(SQLiteCommand command, string colum, object value)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@value", tabelle, colum);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@value", value);
                // Succeeds, and returns true, even when no row matches.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Columns added by Update hold NULL in older rows; those read as the values of a new row.
        /// </summary>
        private static void Get_Reader(SQLiteDataReader reader, ref Typ.TabelleGruppe ds)
        {
            // IDX and Name are read without a NULL check; Convert.ToString turns a NULL Name into
            // "".
            ds.IDX = Convert.ToInt32(reader[Resource_FeldnameGlobal.Group00_IDX]);
            ds.Name = Convert.ToString(reader[Resource_FeldnameGlobal.Group01_Name]);
            ds.NameShow = Convert.ToString(reader[Resource_FeldnameGlobal.Group02_NameShow]);
            var idxParents = reader[Resource_FeldnameGlobal.Group03_IDX_PARENTS];
            // NULL reads as -1, the same value the seed row holds.
            ds.IDX_PARENTS = idxParents is DBNull ? -1 : Convert.ToInt32(idxParents);
            var hdgId = reader[Resource_FeldnameGlobal.Group04_HDG_ID];
            // A stored value that is negative or above uint's range makes Convert.ToUInt32 throw
            // OverflowException, which Select and Select_All turn into false.
            ds.HDG_ID = hdgId is DBNull ? 0 : Convert.ToUInt32(hdgId);
            var hdgIdParents = reader[Resource_FeldnameGlobal.Group05_HDG_ID_PARENTS];
            ds.HDG_ID_PARENTS = hdgIdParents is DBNull ? 0 : Convert.ToUInt32(hdgIdParents);
        }

        private static void SetParameters(SQLiteCommand command, Typ.TabelleGruppe ds)
        {
            command.Parameters.Clear();
            command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
            command.Parameters.AddWithValue("@nameShow", ds.NameShow ?? string.Empty);
            command.Parameters.AddWithValue("@idxParents", ds.IDX_PARENTS);
            // The uint ids are widened to long; for example, 4294967295 is stored as 4294967295.
            command.Parameters.AddWithValue("@hdgId", (long)ds.HDG_ID);
            command.Parameters.AddWithValue("@hdgIdParents", (long)ds.HDG_ID_PARENTS);
        }
    }
}
