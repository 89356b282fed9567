/*
 * Role rows (name and description) live in the table named by Const.TabelleSql.QUATEREX_ROLLE.
 * Create builds the table and can register it in the version register. Insert, Update and the two
 * Delete overloads work through a shared command, Select_Name fills one record by ref, and
 * SelectAll loads every row, sorted by name, into a new DataTable through the connection. Every
 * method returns false on any exception.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace SQL_Library {
    public class Tabelle_Rolle {

        public static bool Create(SQLiteCommand command, bool setFirst = true) {
            try {
                // Name and description are TEXT columns without NOT NULL; the index is assigned
                // automatically.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {2},
                                        {6} {2}
                                    )",
                    Const.TabelleSql.QUATEREX_ROLLE,
                    "INTEGER", 
                    "TEXT", 
                    "INT",
                    Const.rolleFN.IDX,
                    Const.rolleFN.NAME,
                    Const.rolleFN.BESCHREIBUNG
                    );
                command.ExecuteNonQuery();

                if (!setFirst) return true;

                // This registers the table with VersionAC 0 and SetFirst's defaults, Version 1 and
                // info "First"; an existing register row for this name is replaced.
                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ROLLE, 0)) return false;
                
                return true;
            } catch { return false; }
        }
        public static bool Insert(SQLiteCommand command, Typ.TabelleRolle ds) {
            try {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2}) VALUES (@name,@beschreibung)",
                    Const.TabelleSql.QUATEREX_ROLLE,
                    Const.rolleFN.NAME,
                    Const.rolleFN.BESCHREIBUNG);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@beschreibung", ds.Beschreibung ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Select_Name(SQLiteCommand command, ref Typ.TabelleRolle ds) {
            SQLiteDataReader dr = null;
            try {
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@name",
                    Const.TabelleSql.QUATEREX_ROLLE,
                    Const.rolleFN.NAME);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);

                dr = command.ExecuteReader();
                // Unlike the logon lookup, a missing row is detected here, and ds is left
                // unchanged.
                if (!dr.Read()) { dr.Close(); dr.Dispose(); return false; }

                // ds is replaced by a fresh object, so any field not read below goes back to its
                // default.
                ds = new Typ.TabelleRolle();

                ds.IDX = Convert.ToInt32(dr[Const.rolleFN.IDX]);
                ds.Name = dr[Const.rolleFN.NAME].ToString();
                ds.Beschreibung = dr[Const.rolleFN.BESCHREIBUNG].ToString();

                dr.Close();
                dr.Dispose();
                return true;
            } catch {
                if (dr != null) { dr.Close(); dr.Dispose(); }
                return false;
            }
        }
        public static bool SelectAll(SQLiteConnection connection, ref DataTable dt) {
            try {
                SQLiteDataAdapter da = new SQLiteDataAdapter(string.Format("SELECT * FROM {0} ORDER BY {1}", Const.TabelleSql.QUATEREX_ROLLE, Const.rolleFN.NAME), connection);
                // dt is replaced before Fill runs, so if Fill throws, the caller is left with an
                // empty table of this name and false.
                dt = new DataTable(Const.TabelleSql.QUATEREX_ROLLE);
                da.Fill(dt);
                return true;
            } catch { return false; }
        }
        public static bool Update(SQLiteCommand command, Typ.TabelleRolle ds) {
            try {
                // The index is formatted straight into the SQL; an index with no row changes
                // nothing and still returns true.
                command.CommandText = string.Format(@"UPDATE {0} SET '{2}'=@name, '{3}'=@beschreibung WHERE {1}={4}",
                    Const.TabelleSql.QUATEREX_ROLLE, 
                    Const.rolleFN.IDX, 
                    Const.rolleFN.NAME, 
                    Const.rolleFN.BESCHREIBUNG, 
                    ds.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@beschreibung", ds.Beschreibung ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Delete(SQLiteCommand command, int idx) {
            try {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}",
                    Const.TabelleSql.QUATEREX_ROLLE, 
                    Const.rolleFN.IDX,
                    idx);
                // Returns true even when no row has this index.
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
        public static bool Delete(SQLiteCommand command, string name) {
            try {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@name",
                    Const.TabelleSql.QUATEREX_ROLLE,
                    Const.rolleFN.NAME);
                // Every row with this exact name is deleted; a null name matches only rows whose
                // name is empty.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", name ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
    }
}
