/*
 * Keeps a table of distinct password texts, each identified by an integer IDX that other records
 * can point to. Create also seeds key 0 with an empty password. The lookups go either from key to
 * text or from text to key, and each one fills a Typ.TabelleKennwort. All SQL runs on the caller's
 * command, and failure comes back as false.
 */
using System;
using System.Data.SQLite;
using SQL_Library.RESOURCE;
namespace SQL_Library
{
    public class Tabelle_Global_PasswordPCW
    {
        static readonly String tabelle = Resource_Tabellen.Tabelle03_GLOBAL_PCW_PASSWORD;

        /// <summary>
        /// The constructor does nothing. An instance is needed only because Insert_withIdx is not
        /// static.
        /// </summary>
        public Tabelle_Global_PasswordPCW(Boolean ist = false)
        {
        }

        public static bool Create(SQLiteCommand command, bool first = true)
        {
            try
            {
                // Both statements run in one call. INSERT OR REPLACE rewrites row 0 each time, so
                // after a successful Create, key 0 holds the empty password. Because the password
                // column is UNIQUE, any later insert of an empty password fails.
                command.CommandText = $@"CREATE TABLE IF NOT EXISTS {tabelle} (
                                            {Const.Global_PcwPwd_FN.IDX} INTEGER PRIMARY KEY AUTOINCREMENT,
                                            {Const.Global_PcwPwd_FN.PASSWORD} {Const.Sqlite.TEXT} NOT NULL UNIQUE
                                    );
                                    INSERT OR REPLACE INTO {tabelle} ({Const.Global_PcwPwd_FN.IDX},{Const.Global_PcwPwd_FN.PASSWORD}) Values(0,'')";


                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, tabelle
                            , (int)Const.TabelleVerSionAnzahlSpalten.Global_PcwPwd, (int)Const.TabelleVerSionTraeger.Global_PcwPwd
                            , "First"))
                    return false;

                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }

        public static Boolean Insert(SQLiteCommand command, Typ.TabelleKennwort dsPcwPwd)
        {
            try
            {
                // A password text already in the table violates UNIQUE, so the insert throws and
                // false is returned.
                command.CommandText = $"INSERT INTO {tabelle} ({Const.Global_PcwPwd_FN.PASSWORD}) VALUES (@p0)";
                SetParameters(command, dsPcwPwd.Password);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        public Boolean Insert_withIdx(SQLiteCommand command, Typ.TabelleKennwort dsPcwPwd)
        {
            try
            {
                // The key is given explicitly as quoted text. An IDX already in use breaks the
                // primary key, and false is returned.
                command.CommandText = $"INSERT INTO {tabelle} ({Const.Global_PcwPwd_FN.IDX},{Const.Global_PcwPwd_FN.PASSWORD}) VALUES ('{dsPcwPwd.IDX}',@p0)";
                SetParameters(command, dsPcwPwd.Password);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

       

        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleKennwort ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = $"SELECT * FROM  {tabelle} WHERE {Const.Global_PcwPwd_FN.IDX} ='{ds.IDX}'";
                reader = command.ExecuteReader();
                // The result of Read is not checked. With no matching key the first column read
                // throws, false is returned, and ds stays as it was.
                reader.Read();

                ds.IDX = Convert.ToInt32(reader[Const.Global_PcwPwd_FN.IDX]);
                ds.Password = Convert.ToString(reader[Const.Global_PcwPwd_FN.PASSWORD]);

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
        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleKennwort ds)
        {
            SQLiteDataReader reader = null;
            try
            {
                // Looks up the key of a given password text. The UNIQUE constraint allows at most
                // one matching row, and no match fails the same way as Select_Idx.
                command.CommandText = $"SELECT * FROM  {tabelle} WHERE {Const.Global_PcwPwd_FN.PASSWORD} =@p0";
                SetParameters(command, ds.Password);
                reader = command.ExecuteReader();
                reader.Read();

                ds.IDX = Convert.ToInt32(reader[Const.Global_PcwPwd_FN.IDX]);
                ds.Password = Convert.ToString(reader[Const.Global_PcwPwd_FN.PASSWORD]);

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

        private static void SetParameters(SQLiteCommand command, params object[] values)
        {
            // Binds the values the same way as the computer tables: parameters are cleared first,
            // named @p0 onward, and null becomes an empty string.
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]?.ToString() ?? "");
        }
    }
}
