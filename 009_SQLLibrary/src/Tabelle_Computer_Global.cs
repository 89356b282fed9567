/*
 * Reads and writes the global computer table, whose IDX SQLite assigns on insert.
 * Typ.TabelleComputer is the common record. The DataRow overloads of Insert and Update convert the
 * row through RowInDS and then call the Typ overloads, and every Select method fills records
 * through the private Select. Every method works on one command supplied by the caller, replaces
 * its CommandText and parameters, and reports failure as false, apart from the key conversion in
 * Update(DataRow). Bound values go through SetParameters as text under the names @p0 onward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    public class Tabelle_Computer_Global
    {
        /// <summary>
        /// Create, Insert, Update, the Select methods and Colum_ADD use this name. The Delete
        /// methods name their table through Const.TabelleSql.GLOBAL_COMPUTER instead.
        /// </summary>
        static readonly String tabelle = Resource_Tabellen.Tabelle02_GLOBAL_COMPUTER;

        public static bool Create(SQLiteCommand command, bool first = true)
        {
            try
            {
                // AUTOINCREMENT keeps a key from being reused after its row is deleted. IF NOT
                // EXISTS leaves an existing table unchanged, so added columns must come through
                // Colum_ADD.
                command.CommandText = $@"CREATE TABLE IF NOT EXISTS {tabelle} 
                                     (
                                        {Resource_Feldname_Computer.F00_IDX} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {Resource_Feldname_Computer.F01_Name} {Resource_Main.DataTyp_Text},
                                        {Resource_Feldname_Computer.F02_Beschreibung} {Resource_Main.DataTyp_Text},
                                        {Resource_Feldname_Computer.F03_MAC} {Resource_Main.DataTyp_Text},
                                        {Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS} {Resource_Main.DataTyp_Zahl},
                                        {Resource_Feldname_Computer.F06_IDX_GLOBAL_PCW_PWD} {Resource_Main.DataTyp_Zahl},
                                        {Resource_Feldname_Computer.F07_IDX_GLOBAL_LOGON_WIN} {Resource_Main.DataTyp_Zahl},
                                        {Resource_Feldname_Computer.F08_IDX_GLOBAL_LOGON_REMOTE} {Resource_Main.DataTyp_Zahl},
                                        {Resource_Feldname_Computer.F09_IDX_GLOBAL_SHARE} {Resource_Main.DataTyp_Zahl}
                                      )";

                command.ExecuteNonQuery();

                // A false from the version step makes Create fail even though the table already
                // exists.
                if (!Tabelle_Version.SetFirst(command, tabelle
                            , (int)Const.TabelleVerSionAnzahlSpalten.Global_Computer, (int)Const.TabelleVerSionTraeger.Global_Computer
                            , Const.Tabelle_Version.GLOBAL_Computer.AKTUELL.Info))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }


        public static Boolean Insert(SQLiteCommand command, Typ.TabelleComputer ds)
        {
            // IDX is left out so that SQLite assigns the next key. The new key is not read back
            // into ds.
            string cmd = $@"INSERT INTO {tabelle} ({Resource_Feldname_Computer.F01_Name},{Resource_Feldname_Computer.F02_Beschreibung},{Resource_Feldname_Computer.F03_MAC},{Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS},{Resource_Feldname_Computer.F06_IDX_GLOBAL_PCW_PWD},{Resource_Feldname_Computer.F07_IDX_GLOBAL_LOGON_WIN},{Resource_Feldname_Computer.F08_IDX_GLOBAL_LOGON_REMOTE},{Resource_Feldname_Computer.F09_IDX_GLOBAL_SHARE}) 
                VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7)";

            try
            {
                command.CommandText = cmd;
                // The eight values fill @p0 to @p7 in the column order above, and the integer
                // fields are bound as their decimal text.
                SetParameters(command, ds.Name, ds.Beschreibung, ds.MAC_Adresse, ds.IDX_GLOBAL_GROUPS, ds.IDX_GLOBAL_PCW_PWD, ds.IDX_GLOBAL_LOGON_WIN, ds.IDX_GLOBAL_LOGON_REMOTE, ds.IDX_GLOBAL_SHARE);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }
        public static Boolean Insert(SQLiteCommand command, DataRow row)
        {
            Typ.TabelleComputer ds = new Typ.TabelleComputer();
            // RowInDS fails on a missing column, or on a number cell that is NULL or cannot be
            // converted; nothing is inserted then.
            if (!RowInDS(row, ref ds))
                return false;

            return Insert(command, ds);
        }


        public static Boolean Update(SQLiteCommand command, Typ.TabelleComputer ds)
        {
            try
            {
                // The key is interpolated from ds.IDX rather than bound. An IDX that matches no
                // row updates nothing and still returns true.
                command.CommandText = $@"UPDATE {tabelle} 
                                     SET 
                                         '{Resource_Feldname_Computer.F01_Name}'=@p0,
                                         '{Resource_Feldname_Computer.F02_Beschreibung}'=@p1,
                                         '{Resource_Feldname_Computer.F03_MAC}'=@p2,
                                         '{Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS}'=@p3,
                                         '{Resource_Feldname_Computer.F06_IDX_GLOBAL_PCW_PWD}'=@p4,
                                         '{Resource_Feldname_Computer.F07_IDX_GLOBAL_LOGON_WIN}'=@p5,
                                         '{Resource_Feldname_Computer.F08_IDX_GLOBAL_LOGON_REMOTE}'=@p6,
                                         '{Resource_Feldname_Computer.F09_IDX_GLOBAL_SHARE}'=@p7 WHERE {Resource_Feldname_Computer.F00_IDX}={ds.IDX}";
                SetParameters(command, ds.Name, ds.Beschreibung, ds.MAC_Adresse, ds.IDX_GLOBAL_GROUPS, ds.IDX_GLOBAL_PCW_PWD, ds.IDX_GLOBAL_LOGON_WIN, ds.IDX_GLOBAL_LOGON_REMOTE, ds.IDX_GLOBAL_SHARE);
                
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// RowInDS does not copy the key, so it is taken from the row here for the WHERE.
        /// </summary>
        public static Boolean Update(SQLiteCommand command, DataRow row)
        {
            Typ.TabelleComputer ds = new Typ.TabelleComputer();
            if (!RowInDS(row, ref ds))
                return false;
            // This conversion sits outside any try, so a NULL or non-numeric key throws to the
            // caller instead of returning false.
            ds.IDX = Convert.ToInt32(row[Resource_Feldname_Computer.F00_IDX]);

            return Update(command, ds);
        }

        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleComputer ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                // Names carry no unique constraint, so when several rows match, the first row the
                // reader returns is used.
                command.CommandText = $"SELECT * FROM  {tabelle} WHERE {Resource_Feldname_Computer.F01_Name}=@p0";
                SetParameters(command, ds.Name);
                reader = command.ExecuteReader();
                // The result of Read is not checked. When nothing matches, the column reads inside
                // Select throw, Select returns false, and so does this method.
                reader.Read();
                if (!Select(reader, ref ds))
                {
                    reader.Close();
                    reader.Dispose();
                    return false;
                }

                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                if(reader != null)
                { 
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }
        }

        public static bool Select_IdxGruppe(SQLiteCommand command, int idxGruppe, ref List<Typ.TabelleComputer> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                // The group index is interpolated inside quotes; being an int, it can hold only
                // digits and a sign.
                command.CommandText = $"SELECT * FROM  {tabelle} WHERE {Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS}='{idxGruppe}'";
                reader = command.ExecuteReader();
                // Rows are appended to list without clearing it first. If one row fails to
                // convert, the method returns false and the rows added before it remain in the
                // list.
                while (reader.Read())
                {
                    Typ.TabelleComputer ds = new Typ.TabelleComputer();
                    if (!Select(reader, ref ds))
                    {
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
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

        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabelleComputer> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                // Appends every row of the table in the same way as Select_IdxGruppe, with the
                // same partial result on failure.
                command.CommandText = $"SELECT * FROM  {tabelle}";
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Typ.TabelleComputer ds = new Typ.TabelleComputer();
                    if (!Select(reader, ref ds))
                    {
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }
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

        private static bool Select(SQLiteDataReader reader, ref Typ.TabelleComputer ds)
        {
            try
            {
                // Convert.ToInt32 throws on a NULL cell. A single row with a NULL number column
                // therefore makes Select return false and ends the caller's loop.
                ds.IDX = Convert.ToInt32(reader[Const.Global_ComputerFN.IDX]);
                ds.Name = reader[Resource_Feldname_Computer.F01_Name].ToString();
                ds.Beschreibung = reader[Resource_Feldname_Computer.F02_Beschreibung].ToString();
                ds.MAC_Adresse = reader[Resource_Feldname_Computer.F03_MAC].ToString();
                ds.IDX_GLOBAL_GROUPS = Convert.ToInt32(reader[Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS]);
                ds.IDX_GLOBAL_PCW_PWD = Convert.ToInt32(reader[Resource_Feldname_Computer.F06_IDX_GLOBAL_PCW_PWD]);
                ds.IDX_GLOBAL_LOGON_WIN = Convert.ToInt32(reader[Resource_Feldname_Computer.F07_IDX_GLOBAL_LOGON_WIN]);
                ds.IDX_GLOBAL_LOGON_REMOTE = Convert.ToInt32(reader[Resource_Feldname_Computer.F08_IDX_GLOBAL_LOGON_REMOTE]);
                ds.IDX_GLOBAL_SHARE = Convert.ToInt32(reader[Resource_Feldname_Computer.F09_IDX_GLOBAL_SHARE]);
                return true;
            }
            catch
            {
                return false;
            }
        }


        public static Boolean Delete(SQLiteCommand command, DataRow row)
        {
            try
            {
                command.CommandText = $"DELETE FROM {Const.TabelleSql.GLOBAL_COMPUTER} WHERE {Const.Global_ComputerFN.IDX}=@p0";
                // The Original version is used because reading the current values of a row marked
                // Deleted throws. A row that was only added has no Original version and returns
                // false.
                SetParameters(command, row[Const.Global_ComputerFN.IDX, DataRowVersion.Original]);
                command.ExecuteNonQuery();

                return true;

            }
            catch
            {
                return false;
            }
        }
        public static Boolean Delete(SQLiteCommand command, string name)
        {
            try
            {
                // Every row with this name is removed, because names are not unique.
                command.CommandText = $"DELETE FROM {Const.TabelleSql.GLOBAL_COMPUTER} WHERE {Const.Global_ComputerFN.NAME}=@p0";
                SetParameters(command, name);
                command.ExecuteNonQuery();

                return true;

            }
            catch
            {
                return false;
            }
        }

        public static Boolean Delete_Idx(SQLiteCommand command, int idx)
        {
            try
            {
                // The int key is interpolated as quoted text rather than bound through
                // SetParameters.
                command.CommandText = $"DELETE FROM {Const.TabelleSql.GLOBAL_COMPUTER} WHERE {Const.Global_ComputerFN.IDX}='{idx}'";
                command.ExecuteNonQuery();

                return true;

            }
            catch
            {
                return false;
            }
        }


        public static bool RowInDS(DataRow row, ref Typ.TabelleComputer ds)
        {
            try
            {
                // IDX is not copied, so ds keeps whatever key it already had. Insert does not use
                // it, and Update(DataRow) assigns it afterwards.
                ds.Name = row[Resource_Feldname_Computer.F01_Name].ToString();
                ds.Beschreibung = row[Resource_Feldname_Computer.F02_Beschreibung].ToString();
                ds.MAC_Adresse = row[Resource_Feldname_Computer.F03_MAC].ToString();
                ds.IDX_GLOBAL_GROUPS = Convert.ToInt32(row[Resource_Feldname_Computer.F05_IDX_GLOBAL_GROUPS]);
                ds.IDX_GLOBAL_PCW_PWD = Convert.ToInt32(row[Resource_Feldname_Computer.F06_IDX_GLOBAL_PCW_PWD]);
                ds.IDX_GLOBAL_LOGON_WIN = Convert.ToInt32(row[Resource_Feldname_Computer.F07_IDX_GLOBAL_LOGON_WIN]);
                ds.IDX_GLOBAL_LOGON_REMOTE = Convert.ToInt32(row[Resource_Feldname_Computer.F08_IDX_GLOBAL_LOGON_REMOTE]);
                ds.IDX_GLOBAL_SHARE = Convert.ToInt32(row[Resource_Feldname_Computer.F09_IDX_GLOBAL_SHARE]);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp)
        {
            try
            {
                // The same probe-then-alter scheme as the DKI table's Colum_ADD: if the SELECT of
                // the column fails for any reason, the method tries ALTER TABLE ADD.
                command.CommandText = $"SELECT {colum} FROM {tabelle} limit 1";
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
                    command.CommandText = $"ALTER TABLE {tabelle} ADD {colum} {dataTyp}";
                    command.ExecuteNonQuery();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        private static void SetParameters(SQLiteCommand command, params object[] values)
        {
            // Binds the values the same way as the other tables: parameters are cleared first,
            // named @p0 onward, passed as text, and null becomes an empty string.
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]?.ToString() ?? "");
        }
    }
}
