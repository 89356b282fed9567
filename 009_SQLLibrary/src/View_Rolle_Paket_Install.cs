/*
 * A view over the job table lists the package index, package name, PLANUNG_SOLL and MODE of jobs
 * whose PLANUNG_SOLL is 1 and MODE is 2. Create registers it in the version register, and
 * SelectAll loads it into a DataTable sorted by package name.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace SQL_Library {
    public class View_Rolle_Paket_Install {

        public static bool Create(SQLiteCommand command) {
            try {
                // Convert.ToInt32(true) gives 1; DISTINCT collapses identical rows from several
                // jobs on the same package. The view fails to create if it already exists.
                command.CommandText = string.Format(@"CREATE VIEW {0} AS  
                                        SELECT DISTINCT {1}.{2}, {1}.{3}, {1}.{4} , {1}.{5} 
                                        FROM {1}
                                        WHERE {1}.{4} = {6} AND {1}.{5} = {7}",
                    Const.TabelleSql.QUATEREX_ROLLE_PAKET_INSTALL,
                    Const.TabelleSql.QUATEREX_AUFTRAG,
                    Const.auftragFN.IDX_PAKET,
                    Const.auftragFN.PAKETNAME,
                    Const.auftragFN.PLANUNG_SOLL,
                    Const.auftragFN.MODE,
                    Convert.ToInt32(true),
                    2
                    );
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ROLLE_PAKET_INSTALL, 0)) return false;

                return true;
            } catch { return false; }
        }

        public static bool SelectAll(SQLiteConnection connection, ref DataTable dt) {
            try {
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT * FROM " + Const.TabelleSql.QUATEREX_ROLLE_PAKET_INSTALL + " ORDER BY " + Const.auftragFN.PAKETNAME, connection);
                // dt is replaced before Fill, so a failed Fill leaves the caller an empty table.
                dt = new DataTable(Const.TabelleSql.QUATEREX_ROLLE_PAKET_INSTALL);
                da.Fill(dt);
                return true;
            } catch { return false; }
        }

    }
}
