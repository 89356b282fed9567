/*
 * Stores links between a computer, a package and a setting as rows of three key columns plus an
 * auto-incremented IDX, all in one table whose name comes from the resources. Static methods
 * create the table, insert, select, update and delete its rows. Every method works on a
 * SQLiteCommand or SQLiteConnection that the caller supplies, overwrites that command's
 * CommandText and reports the outcome only as a bool, turning any exception into false. Create has
 * to run before the others so the table exists, and it also registers the table through
 * Tabelle_Version. The DataRow overloads bind parameters and clear them again, while the typed
 * overloads format the values straight into the SQL text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using SQL_Library.RESOURCE;

namespace SQL_Library
{
    public class Tabelle_ComputerPaketEinstellung
    {
        /// <summary>
        /// Table name shared by every method, so all SQL in this class targets only this one table.
        /// </summary>
        private static string tabelle = Resource_Tabellen.Tabelle35_DKI_COMPUTER_PAKETEINSTELLUNG;

        //-----------------------------------------------
        #region Create ------------------------
        //-----------------------------------------------
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // In the format string {0} is the table, {1} is the number type used for all three
                // key columns, and {4} to {7} are the column names. IF NOT EXISTS means a repeated
                // Create leaves an existing table and its rows untouched.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {1},
                                        {6} {1},
                                        {7} {1}
                                    )",
                                    tabelle,
                                    Resource_Main.DataTyp_Zahl,
                                    Resource_Main.DataTyp_JaNein,
                                    Resource_Main.DataTyp_Text,
                                    Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX,
                                    Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                    Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                    Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung);
                command.ExecuteNonQuery();

                // Create reports failure when the version entry for this table cannot be written,
                // even though the table itself already exists at that point.
                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First")) return false;

                return true;
            }
            catch
            {
                // Any exception, whether from the SQL or from the version step, ends here as
                // false.
                return false;
            }
        }
        #endregion
        //-----------------------------------------------
        #region INSERT ------------------------
        //-----------------------------------------------
        public static bool Insert(SQLiteCommand command, Typ.TabelleComputerPaketeinstellung ds)
        {
            try
            {
                // Values are placed into quoted literals in the SQL text. For IDX_Computer=3,
                // IDX_Paket=7 and IDX_Paketeinstellung=2 the statement ends VALUES ('3','7','2').
                // IDX is left out so the database assigns it.
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES ('{4}','{5}','{6}')",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung,
                                                ds.IDX_Computer,
                                                ds.IDX_Paket,
                                                ds.IDX_Paketeinstellung);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same insert, but the three values come from a DataRow and are bound as parameters
        /// instead of being written into the SQL text.
        /// </summary>
        public static bool Insert(SQLiteCommand command, DataRow row)
        {
            try
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@computer,@paket,@einstellung)",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung);
                // Clearing first drops parameters left on the shared command by an earlier call,
                // so only the three bound here are sent.
                command.Parameters.Clear();
                // The row is indexed by the table's own column names, so it must carry all three
                // columns. Indexing a missing column throws, and the method then returns false.
                command.Parameters.AddWithValue("@computer", row[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                command.Parameters.AddWithValue("@paket", row[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                command.Parameters.AddWithValue("@einstellung", row[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);
                command.ExecuteNonQuery();
                // Cleared again on success so that later string-built commands on the same command
                // object run without leftover bindings.
                command.Parameters.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion  
        //-----------------------------------------------
        #region SELECT ------------------------
        //-----------------------------------------------
        public static bool Select_All(SQLiteConnection connection, ref DataTable dt)
        {
            try
            {
                // This method takes a connection rather than a command and lets the adapter run
                // its own SELECT over every row.
                SQLiteDataAdapter adp = new SQLiteDataAdapter("SELECT * FROM " + tabelle, connection);
                // dt is replaced by a new table named after the database table, so whatever the
                // caller passed in is discarded rather than merged into.
                dt = new DataTable(tabelle);
                adp.Fill(dt);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Looks a row up by ds.IDX and overwrites all four fields of ds with the stored values.
        /// </summary>
        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleComputerPaketeinstellung ds)
        {
            // Declared outside the try so the catch can close the reader when ExecuteReader
            // succeeded but a later step threw.
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}='{2}'",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX,
                                                ds.IDX);
                reader = command.ExecuteReader();
                // Only the first matching row is read. The result of Read is not checked, so when
                // nothing matches, the column access below throws and the catch returns false.
                reader.Read();
                // Convert.ToInt32 throws on a NULL column, so a NULL key also ends in false.
                // Fields assigned before the failing one keep their new values in ds.
                ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX]);
                ds.IDX_Computer = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                ds.IDX_Paket = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                ds.IDX_Paketeinstellung = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);

                // The reader is closed on the success path here and in the catch on the failure
                // path, so it is not left open after the method returns.
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                // reader is still null only when the exception came before ExecuteReader returned.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                return false;
            }
        }
        /// <summary>
        /// Finds the row for a computer/package pair and fills ds.IDX and the setting from it. For
        /// example, ds.IDX_Computer=3 and ds.IDX_Paket=7 filter on '3' and '7'. If several rows
        /// share the pair, only the first one returned is used.
        /// </summary>
        public static bool Select_IdxComputerIdxPaket(SQLiteCommand command, ref Typ.TabelleComputerPaketeinstellung ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}='{2}' AND {3}='{4}'",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                ds.IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                ds.IDX_Paket);
                reader = command.ExecuteReader();
                reader.Read();
                ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX]);
                ds.IDX_Computer = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                ds.IDX_Paket = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                ds.IDX_Paketeinstellung = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);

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
        /// Checks for one exact computer/package/setting triple and, when it is found, copies that
        /// row's IDX into ds. If there is no match, the column read throws and the method returns
        /// false.
        /// </summary>
        public static bool Select_IdxComputerIdxPaketIdxPaketeinstellung(SQLiteCommand command, ref Typ.TabelleComputerPaketeinstellung ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}='{2}' AND {3}='{4}' AND {5}='{6}'",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                ds.IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                ds.IDX_Paket,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung,
                                                ds.IDX_Paketeinstellung
                                                );
                reader = command.ExecuteReader();
                reader.Read();
                ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX]);
                ds.IDX_Computer = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                ds.IDX_Paket = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                ds.IDX_Paketeinstellung = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);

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
        /// Collects every row of one computer into list, appending rather than replacing, so
        /// entries already in the list stay. A null list makes Add throw and the method return
        /// false.
        /// </summary>
        public static bool Select_IdxComputer(SQLiteCommand command, int idxComuter, ref List<Typ.TabelleComputerPaketeinstellung> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}='{2}'",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                idxComuter);
                reader = command.ExecuteReader();
                // An empty result leaves the list as it was and still returns true.
                while (reader.Read())
                {
                    // A new object is created for each row so that every list entry is
                    // independent.
                    Typ.TabelleComputerPaketeinstellung ds = new Typ.TabelleComputerPaketeinstellung();
                    ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX]);
                    ds.IDX_Computer = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                    ds.IDX_Paket = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                    ds.IDX_Paketeinstellung = System.Convert.ToInt32(reader[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);
                    // If a later row fails to convert, the rows added before it remain in the list
                    // even though the method returns false.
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
        #endregion
        //-----------------------------------------------
        #region UPDATE ------------------------
        //-----------------------------------------------
        public static bool Update(SQLiteCommand command, Typ.TabelleComputerPaketeinstellung ds)
        {
            try
            {
                // {1} and {2} are the IDX column and value for the WHERE clause, and {3} to {8}
                // are pairs of quoted column name and quoted value. For IDX=12 the filter is WHERE
                // col=12, and all three keys of that row are overwritten.
                command.CommandText = string.Format("UPDATE {0} SET '{3}'='{4}', '{5}'='{6}' , '{7}'='{8}' WHERE {1}={2}", 
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX, 
                                                ds.IDX,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                ds.IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                ds.IDX_Paket,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung,
                                                ds.IDX_Paketeinstellung);

                // An IDX that matches nothing changes zero rows, and the method still returns true
                // because the affected-row count is ignored.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same update, but all four values, including the IDX that picks the row, come from the
        /// DataRow and are bound as parameters.
        /// </summary>
        public static bool Update(SQLiteCommand command, DataRow row)
        {
            try
            {
                command.CommandText = string.Format("UPDATE {0} SET '{2}'=@computer, '{3}'=@paket , '{4}'=@einstellung WHERE {1}=@idx",
                                                tabelle,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket,
                                                Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung);
                // Clearing first keeps bindings from earlier calls on this shared command out of
                // this statement.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@idx", row[Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX]);
                command.Parameters.AddWithValue("@computer", row[Resource_FeldnameDKI.ComputerPaketEinstellung01_IDX_Computer]);
                command.Parameters.AddWithValue("@paket", row[Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket]);
                command.Parameters.AddWithValue("@einstellung", row[Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung]);

                command.ExecuteNonQuery();
                command.Parameters.Clear();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        //-----------------------------------------------
        #region DELETE ------------------------
        //-----------------------------------------------
        public static bool Delete_Idx(SQLiteCommand command, int idx)
        {
            try
            {
                // Removes the row with this IDX. An IDX that does not exist deletes nothing and
                // still returns true.
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}", tabelle, Resource_FeldnameDKI.ComputerPaketEinstellung00_IDX, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool Delete_IdxPaketIdxEinstellung(SQLiteCommand command, int idxPaket, int idxEinstellung)
        {
            try
            {
                // No computer key is part of the filter, so this removes the package/setting pair
                // for every computer at once. For example, idxPaket=7 and idxEinstellung=2 delete
                // all rows holding 7 and 2.
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2} AND {3}={4}",
                    tabelle,
                    Resource_FeldnameDKI.ComputerPaketEinstellung02_IDX_Paket, idxPaket,
                    Resource_FeldnameDKI.ComputerPaketEinstellung03_IDX_Einstellung, idxEinstellung);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


        #endregion
    }
}
