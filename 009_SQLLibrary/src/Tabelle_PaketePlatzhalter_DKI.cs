/*
 * Manages placeholder entries with three text fields, ID, Name and Value, keyed by an
 * auto-incremented IDX, in one table whose name comes from the resources. Static methods create
 * the table and insert, select, update and delete its rows. Create must run first; it makes the
 * table if it is missing and registers it with Tabelle_Version. Insert and Update bind the text
 * fields as parameters, replace null with an empty string and clear the command's parameters
 * before and after each call. Each method returns false instead of throwing.
 */
using SQL_Library.RESOURCE;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SQL_Library
{
    public class Tabelle_PaketePlatzhalter_DKI
    {
        private static string tabelle = Resource_Tabellen.Tabelle34_DKI_PAKET_PLATZHALTER;

        //-----------------------------------------------
        #region Create ------------------------
        //-----------------------------------------------
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // All three data columns use the text type passed as {3}. IF NOT EXISTS keeps an
                // existing table and its rows as they are.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {3},
                                        {6} {3},
                                        {7} {3}
                                    )",
                                    tabelle,
                                    Resource_Main.DataTyp_Zahl,
                                    Resource_Main.DataTyp_JaNein,
                                    Resource_Main.DataTyp_Text,
                                    Resource_FeldnameDKI.PaketPlatzhalter00_IDX,
                                    Resource_FeldnameDKI.PaketPlatzhalter01_ID,
                                    Resource_FeldnameDKI.PaketPlatzhalter02_Name,
                                    Resource_FeldnameDKI.PaketPlatzhalter03_Value);
                command.ExecuteNonQuery();

                // A failed version entry makes Create return false even though the table already
                // exists.
                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First")) return false;

                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
        //-----------------------------------------------
        #region INSERT ------------------------
        //-----------------------------------------------
        public static bool Insert(SQLiteCommand command, Typ.TabellePaketPlatzhalter ds)
        {
            try
            {
                // IDX is not listed, so AUTOINCREMENT assigns it.
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@id,@name,@value)",
                                                tabelle,
                                                Resource_FeldnameDKI.PaketPlatzhalter01_ID,
                                                Resource_FeldnameDKI.PaketPlatzhalter02_Name,
                                                Resource_FeldnameDKI.PaketPlatzhalter03_Value);
                command.Parameters.Clear();
                // Null fields are bound as empty strings, so the table never receives NULL from
                // this method.
                command.Parameters.AddWithValue("@id", ds.ID ?? "");
                command.Parameters.AddWithValue("@name", ds.Name ?? "");
                command.Parameters.AddWithValue("@value", ds.Value ?? "");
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
        #region SELECT ------------------------
        //-----------------------------------------------
        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabellePaketPlatzhalter> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                // Reads every row with no filter and appends it to the caller's list, which is not
                // cleared. NULL text columns come back as empty strings through Convert.ToString.
                command.CommandText = string.Format("SELECT * FROM {0}",tabelle);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Typ.TabellePaketPlatzhalter ds = new Typ.TabellePaketPlatzhalter();
                    // If any row fails to convert, the method returns false and rows appended
                    // before it stay in the list.
                    ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameDKI.PaketPlatzhalter00_IDX]);
                    ds.ID = System.Convert.ToString(reader[Resource_FeldnameDKI.PaketPlatzhalter01_ID]);
                    ds.Name = System.Convert.ToString(reader[Resource_FeldnameDKI.PaketPlatzhalter02_Name]);
                    ds.Value = System.Convert.ToString(reader[Resource_FeldnameDKI.PaketPlatzhalter03_Value]);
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
        public static bool Update(SQLiteCommand command, Typ.TabellePaketPlatzhalter ds)
        {
            try
            {
                // The IDX goes into the SQL text as a number and picks the row, while the three
                // text fields are bound. For ds.IDX=5, ID, Name and Value of row 5 are all
                // replaced. An IDX that does not exist changes nothing yet still returns true.
                command.CommandText = string.Format("UPDATE {0} SET '{3}'=@id, '{4}'=@name, '{5}'=@value WHERE {1}={2}", 
                                                tabelle,
                                                Resource_FeldnameDKI.PaketPlatzhalter00_IDX, 
                                                ds.IDX,
                                                Resource_FeldnameDKI.PaketPlatzhalter01_ID,
                                                Resource_FeldnameDKI.PaketPlatzhalter02_Name,
                                                Resource_FeldnameDKI.PaketPlatzhalter03_Value);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@id", ds.ID ?? "");
                command.Parameters.AddWithValue("@name", ds.Name ?? "");
                command.Parameters.AddWithValue("@value", ds.Value ?? "");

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
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}", tabelle, Resource_FeldnameDKI.PaketPlatzhalter00_IDX, idx);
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
