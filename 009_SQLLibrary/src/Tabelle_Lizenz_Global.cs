/*
 * Keeps named license entries, each an auto-incremented IDX plus a text name, in a single table
 * whose name comes from the resources. Static methods create the table and insert, update, select
 * and delete its rows. Create both makes the table and writes a row with IDX 0 and an empty name,
 * so that row exists after every Create call. The select methods share Get_Reader to copy the
 * reader's current row into a Typ.TabelleLizenz. Every method maps exceptions to false. Names are
 * bound as parameters, and null names are stored as empty strings.
 */
using SQL_Library.RESOURCE;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SQL_Library
{
    public class Tabelle_Lizenz_Global
    {
        private static string tabelle = Resource_Tabellen.Tabelle05_GLOBAL_LIZENZ;

        //-----------------------------------------------
        #region ------------ Create -------------
        //-----------------------------------------------
        public static bool Create(SQLiteCommand command,bool setFirst = true)
        {
            try
            {
                // Both statements run through one ExecuteNonQuery. INSERT OR REPLACE on IDX 0
                // resets that row's name to empty on each Create call, even when the table already
                // existed.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {3}
                                    );
                                    INSERT OR REPLACE INTO {0} ({4},{5}) Values(0,'')",
                                    tabelle,
                                    Resource_Main.DataTyp_Zahl,
                                    Resource_Main.DataTyp_JaNein,
                                    Resource_Main.DataTyp_Text,
                                    Resource_FeldnameGlobal.Lizenz00_IDX,
                                    Resource_FeldnameGlobal.Lizenz01_Name);
                command.ExecuteNonQuery();

                // A failed version entry makes Create return false even though the table and the
                // IDX 0 row were already written.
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
        public static bool Insert(SQLiteCommand command, Typ.TabelleLizenz ds)
        {
            try
            {
                // Only the name is inserted, and the IDX comes from AUTOINCREMENT.
                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES (@name)",
                                                tabelle,
                                                Resource_FeldnameGlobal.Lizenz01_Name
                                                );
                command.Parameters.Clear();
                // A null name is stored as an empty string instead of NULL.
                command.Parameters.AddWithValue("@name", ds.Name ?? "");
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
        #region UPDATE ------------------------
        //-----------------------------------------------
        public static bool Update(SQLiteCommand command, Typ.TabelleLizenz ds)
        {
            try
            {
                // The IDX is written into the SQL text as a number while the name is bound. For
                // ds.IDX=4 the filter is WHERE col=4. An IDX that does not exist updates nothing
                // and still returns true.
                command.CommandText = string.Format("UPDATE {0} SET '{2}'=@name WHERE {1}={3}",
                                                tabelle,
                                                Resource_FeldnameGlobal.Lizenz00_IDX,
                                                Resource_FeldnameGlobal.Lizenz01_Name,
                                                ds.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? "");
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
        #region ------------ SELECT ------------- 
        //-----------------------------------------------
        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleLizenz ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} = '{2}'", tabelle,Resource_FeldnameGlobal.Lizenz00_IDX, ds.IDX);
                reader = command.ExecuteReader();
                reader.Read();
                // Get_Reader catches its own errors, so when no row matched it returns false here.
                // The reader is then closed on the normal path instead of through the outer catch.
                bool successfully = Get_Reader(reader, ref ds);
                reader.Close();
                reader.Dispose();
                return successfully;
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
        /// Looks the entry up by the bound name. If the name occurs more than once, only the first
        /// row returned is copied into ds.
        /// </summary>
        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleLizenz ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} = @name",
                    tabelle,Resource_FeldnameGlobal.Lizenz01_Name);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? "");
                reader = command.ExecuteReader();
                reader.Read();
                // When no row has this name, Get_Reader fails on the missing current row and the
                // method returns false.
                bool successfully = Get_Reader(reader, ref ds);
                reader.Close();
                reader.Dispose();
                command.Parameters.Clear();
                return successfully;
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
        /// Appends every row, including the IDX 0 row written by Create, to the caller's list
        /// without clearing it first.
        /// </summary>
        public static bool Select_All(SQLiteCommand command, ref List<Typ.TabelleLizenz> list)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0}", tabelle);
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    Typ.TabelleLizenz ds = new Typ.TabelleLizenz();
                    // Stops at the first row that cannot be converted and returns false. Rows
                    // added before it remain in the list.
                    if (!Get_Reader(reader, ref ds))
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
        /// <summary>
        /// Copies the reader's current row into ds. Convert.ToString turns a NULL name into an
        /// empty string, while a NULL IDX or a reader with no current row makes the method return
        /// false.
        /// </summary>
        private static bool Get_Reader(SQLiteDataReader reader, ref Typ.TabelleLizenz ds)
        {
            try
            {
                ds.IDX = System.Convert.ToInt32(reader[Resource_FeldnameGlobal.Lizenz00_IDX]);
                ds.Name = System.Convert.ToString(reader[Resource_FeldnameGlobal.Lizenz01_Name]);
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
                // An IDX that does not exist deletes nothing and still returns true. Deleting 0
                // removes the row that the next Create writes back.
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}", tabelle, Resource_FeldnameGlobal.Lizenz00_IDX, idx);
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
