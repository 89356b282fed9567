/*
 * A version register records one row per table or view name, with two integer version values, a
 * last-change timestamp and an info text. Table and view classes call SetFirst after creating
 * their object, and INSERT OR REPLACE keyed on the name lets a second registration overwrite the
 * first. Select_Name reads a row back, and the Check methods use it to test whether a given name
 * is registered. Other methods rename or drop any table, rename a register entry, and add a
 * missing column to the register. All of them use a shared, already bound command.
 */
using System;
using System.Data.SQLite;

namespace SQL_Library {
    public class Tabelle_Version {
        private static readonly string tabelle = RESOURCE.Resource_Tabellen.Tabelle00_GLOBAL_VERSION;

        public static bool Rename(SQLiteCommand command, string oldName, string newName) {
            try {
                // Only the table is renamed; its register row keeps oldName until Update_Name is
                // called as well.
                command.CommandText = string.Format("ALTER TABLE '{0}' RENAME TO '{1}'", oldName, newName);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Delete_Table(SQLiteCommand command, string name) {
            try {
                command.CommandText = string.Format("DROP TABLE '{0}'", name);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }

        public static bool Create(SQLiteCommand command, bool setFirst = true) {
            try {
                // The name column is the text primary key, so each table has at most one register
                // row; the two version columns use the DataTyp_Zahl type, and the last-change and
                // info columns use text.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} (
                                                    {1} {7} PRIMARY KEY NOT NULL,   
                                                    {2} {6},                        
                                                    {3} {6},
                                                    {4} {7},
                                                    {5} {7})",
                    tabelle,
                    RESOURCE.Resource_FeldnameGlobal.Version00_Name,
                    RESOURCE.Resource_FeldnameGlobal.Version01_Version,
                    RESOURCE.Resource_FeldnameGlobal.Version02_Version1,
                    RESOURCE.Resource_FeldnameGlobal.Version03_LastChange,
                    RESOURCE.Resource_FeldnameGlobal.Version04_Info,
                    RESOURCE.Resource_Main.DataTyp_Zahl,
                    RESOURCE.Resource_Main.DataTyp_Text);
                command.ExecuteNonQuery();

                if (!setFirst) return true;

                // The register records itself with VersionAC 1 and Version 2.
                if (!SetFirst(command, tabelle, 1, 2, Const.Tabelle_Version.GLOBAL_VERSION.AKTUELL.Info)) return false;
                
                return true;
            } catch (Exception) { return false; }
        }
        /// <summary>
        /// ver is stored as VersionAC in the Version01 column and ver1 as Version in the Version02
        /// column; e.g. the logon table passes 1 and 1, while a call with only a name stores 0 and
        /// 1 with info "First".
        /// </summary>
        public static bool SetFirst(SQLiteCommand command, string nameTabelle, int ver = 0, int ver1 = 1, string info = "First") {
            Typ.TabelleVersion ds = new Typ.TabelleVersion() { Name = nameTabelle, VersionAC = ver, Version = ver1, Info = info };

            if (!Insert(command, ds)) return false;
            return true;
        }
        public static bool Insert(SQLiteCommand command, Typ.TabelleVersion dsVersion) {
            try {
                // The two integers are formatted into the SQL while name and info are bound as
                // parameters. The timestamp comes from SQLite in UTC, in the pattern
                // year-month-day hour-minute-second with hyphens. Because the name is the primary
                // key, an existing row is replaced as a whole.
                command.CommandText = string.Format("INSERT OR REPLACE INTO {0} ({1},{2},{3},{4},{5}) Values(@name,{7},{8},strftime('%Y-%m-%d %H-%M-%S','now'),@info)",
                    tabelle,
                    RESOURCE.Resource_FeldnameGlobal.Version00_Name,
                    RESOURCE.Resource_FeldnameGlobal.Version01_Version,
                    RESOURCE.Resource_FeldnameGlobal.Version02_Version1,
                    RESOURCE.Resource_FeldnameGlobal.Version03_LastChange,
                    RESOURCE.Resource_FeldnameGlobal.Version04_Info,
                    dsVersion.Name,
                    dsVersion.VersionAC,
                    dsVersion.Version,
                    dsVersion.Info);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", dsVersion.Name ?? string.Empty);
                command.Parameters.AddWithValue("@info", dsVersion.Info ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Update(SQLiteCommand command, Typ.TabelleVersion dsVersion) {
            try {
                // Only the row with a matching name changes; if none matches, nothing is written
                // and the result is still true.
                command.CommandText = string.Format(@"UPDATE {0} SET 
                                        '{2}'='{7}',
                                        '{3}'='{8}',
                                        '{4}'=strftime('%Y-%m-%d %H-%M-%S','now'),
                                        '{5}'=@info
                                    WHERE {1}=@name",
                    tabelle,
                    RESOURCE.Resource_FeldnameGlobal.Version00_Name,
                    RESOURCE.Resource_FeldnameGlobal.Version01_Version,
                    RESOURCE.Resource_FeldnameGlobal.Version02_Version1,
                    RESOURCE.Resource_FeldnameGlobal.Version03_LastChange,
                    RESOURCE.Resource_FeldnameGlobal.Version04_Info,
                    dsVersion.Name,
                    dsVersion.VersionAC,
                    dsVersion.Version,
                    dsVersion.Info);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", dsVersion.Name ?? string.Empty);
                command.Parameters.AddWithValue("@info", dsVersion.Info ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Update_Name(SQLiteCommand command, string nameOld, string nameNew) {
            try {
                // The same column is used in SET and WHERE, so only the register entry is renamed,
                // not the table.
                command.CommandText = string.Format("UPDATE {0} SET '{1}'=@nameNew WHERE {1}=@nameOld",
                    tabelle,
                    RESOURCE.Resource_FeldnameGlobal.Version00_Name
                    );
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@nameOld", nameOld ?? string.Empty);
                command.Parameters.AddWithValue("@nameNew", nameNew ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }

        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleVersion dsVersion) {
            SQLiteDataReader dr = null;
            try {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE  {1} =@name",
                    tabelle,
                    RESOURCE.Resource_FeldnameGlobal.Version00_Name);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", dsVersion.Name ?? string.Empty);

                dr = command.ExecuteReader();
                // The result of Read is not checked: an unregistered name fails at the first
                // column access and yields false, and the Check methods rely on this.
                dr.Read();

                dsVersion.Name = Convert.ToString(dr[RESOURCE.Resource_FeldnameGlobal.Version00_Name]);
                dsVersion.VersionAC = Convert.ToInt32(dr[RESOURCE.Resource_FeldnameGlobal.Version01_Version]);
                // A NULL or unreadable Version value becomes -1 instead of failing the whole read;
                // VersionAC has no such fallback.
                try {
                    dsVersion.Version = Convert.ToInt32(dr[RESOURCE.Resource_FeldnameGlobal.Version02_Version1]);
                } catch {
                    dsVersion.Version = -1;
                }
                
                dsVersion.LastChange = Convert.ToString(dr[RESOURCE.Resource_FeldnameGlobal.Version03_LastChange]);
                dsVersion.Info = Convert.ToString(dr[RESOURCE.Resource_FeldnameGlobal.Version04_Info]);

                dr.Close();
                dr.Dispose();
                return true;
            } catch {
                if (dr != null) { dr.Close(); dr.Dispose(); }
                return false;
            }
        }

        /// <summary>
        /// True only if the register holds a row for itself; the values that were read are thrown
        /// away.
        /// </summary>
        public static bool Check_TabelleGlobalVersion(SQLiteCommand command) {
            Typ.TabelleVersion dsVersion = new Typ.TabelleVersion { Name = tabelle };
            return Select_Name(command, ref dsVersion);
        }

        public static bool Check_TabelleQuaterexGlobal(SQLiteCommand command) {
            Typ.TabelleVersion dsVersion = new Typ.TabelleVersion { Name = Const.TabelleSql.QUATEREX_GLOBAL };
            return Select_Name(command, ref dsVersion);
        }

        public static int Check_Typ(SQLiteCommand command) {
            Typ.TabelleVersion nds = new Typ.TabelleVersion { Name = "DB_TYP"};
            // -1 means there is no "DB_TYP" row or the read failed, which can't be told apart from
            // a stored VersionAC of -1.
            if (!Select_Name(command, ref nds)) return -1;
            return nds.VersionAC;
        }

        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp) {
            try {
                // The probe query succeeds when the column exists, even on an empty table, and
                // then nothing changes; any error is taken as a missing column. For example, the
                // first call for a new column adds it, and a second call with the same name
                // returns true without a change.
                command.CommandText = string.Format("SELECT {1} FROM {0} limit 1", tabelle, colum);
                SQLiteDataReader dr = command.ExecuteReader();
                dr.Read();
                dr.Close();
                dr.Dispose();
                return true;
            } catch {
                try {
                    // Only the register table is altered, whatever table the caller has in mind.
                    command.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}", tabelle, colum, dataTyp);
                    command.ExecuteNonQuery();
                    return true;
                } catch { return false; }                
            } 
        }

    }
}
