/*
 * Logon records (user, password, domain) are kept in a table whose name comes from a resource.
 * Create builds the table, writes a fixed row with index 0 and empty strings, and can register the
 * table in the version register. Insert adds rows that get the next automatic index, and the two
 * Select methods copy one matching row into the caller's record by ref. Every method expects a
 * command already bound to a connection and returns false on any exception.
 */
using System;
using System.Data.SQLite;

namespace SQL_Library {
    public class Tabelle_Logon_Global {
        /// <summary>
        /// Read once from the resource when the class is first used, and shared by all methods.
        /// </summary>
        static string tabelle = RESOURCE.Resource_Tabellen.Tabelle05_GLOBAL_LOGON;

        public static bool Create(SQLiteCommand command, bool setFirst = true) {
            try {
                // INSERT OR REPLACE with index 0 means each run of Create overwrites row 0 with
                // empty values again instead of adding a second one; both statements run in one
                // ExecuteNonQuery.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} (
                                            {1} INTEGER PRIMARY KEY AUTOINCREMENT,
                                            {2} {5} NOT NULL,
                                            {3} {5} NOT NULL,
                                            {4} {5}
                                       );
                                       INSERT OR REPLACE INTO {0} ({1},{2},{3},{4}) Values(0,'','','')",
                    tabelle,
                    Const.Global_Logon_FN.IDX,
                    Const.Global_Logon_FN.USER,
                    Const.Global_Logon_FN.PASSWORD,
                    Const.Global_Logon_FN.DOMAIN,
                    "TEXT"
                    );
                command.ExecuteNonQuery();

                // This registers the table with versions 1 and 1 when setFirst is true, as in the
                // other tables.
                if (setFirst && !Tabelle_Version.SetFirst(command, tabelle, 1, 1, "First")) return false;
                
                return true;
            } catch { return false; }
        }

        /// <summary>
        /// The index is left out so SQLite assigns it; null fields are stored as empty strings,
        /// which keeps the NOT NULL columns satisfied.
        /// </summary>
        public static bool Insert(SQLiteCommand command, Typ.TabelleLogon dsLogon) {
            try {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@user,@password,@domain)",
                    tabelle,
                    Const.Global_Logon_FN.USER,
                    Const.Global_Logon_FN.PASSWORD,
                    Const.Global_Logon_FN.DOMAIN);
                // The command is shared between calls, so parameters left over from an earlier
                // method are removed first.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@user", dsLogon.User ?? string.Empty);
                command.Parameters.AddWithValue("@password", dsLogon.Password ?? string.Empty);
                command.Parameters.AddWithValue("@domain", dsLogon.Domain ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }

        public static bool Select_Idx(SQLiteCommand command, ref Typ.TabelleLogon dsLogon) {
            SQLiteDataReader dr = null;
            try {
                // The index is written into the SQL as a quoted literal, e.g. '5'; the INTEGER
                // column's affinity turns it back into a number for the comparison.
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} = '{2}'",
                    tabelle,
                    Const.Global_Logon_FN.IDX,
                    dsLogon.IDX);

                dr = command.ExecuteReader();
                // The result of Read is not checked: with no matching row the column access fails,
                // the catch returns false, and dsLogon keeps its old values.
                dr.Read();

                dsLogon.IDX = Convert.ToInt32(dr[Const.Global_Logon_FN.IDX]);
                dsLogon.User = Convert.ToString(dr[Const.Global_Logon_FN.USER]);
                dsLogon.Password = Convert.ToString(dr[Const.Global_Logon_FN.PASSWORD]);
                dsLogon.Domain = Convert.ToString(dr[Const.Global_Logon_FN.DOMAIN]);

                dr.Close();
                dr.Dispose();
                return true;
            } catch {
                // Closing the reader here too leaves the shared command free for the next call.
                if (dr != null) { dr.Close(); dr.Dispose(); }
                return false;
            }
        }

        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleLogon ds) {
            SQLiteDataReader dr = null;

            try {
                // All three values must match exactly; if several rows match, only the first one
                // read is copied.
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} =@user AND {2} =@password AND {3} =@domain",
                    tabelle,
                    Const.Global_Logon_FN.USER,
                    Const.Global_Logon_FN.PASSWORD,
                    Const.Global_Logon_FN.DOMAIN);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@user", ds.User ?? string.Empty);
                command.Parameters.AddWithValue("@password", ds.Password ?? string.Empty);
                command.Parameters.AddWithValue("@domain", ds.Domain ?? string.Empty);
                dr = command.ExecuteReader();
                dr.Read();

                ds.IDX = Convert.ToInt32(dr[Const.Global_Logon_FN.IDX]);
                ds.User = Convert.ToString(dr[Const.Global_Logon_FN.USER]);
                ds.Password = Convert.ToString(dr[Const.Global_Logon_FN.PASSWORD]);
                ds.Domain = Convert.ToString(dr[Const.Global_Logon_FN.DOMAIN]);

                dr.Close();
                dr.Dispose();
                return true;
            } catch {
                if (dr != null) { dr.Close(); dr.Dispose(); }
                return false;
            }
        }

    }
}
