/*
 * A view is built and dropped that joins the computer table, the group-computer table, the role
 * selection table and the role package table. For each role, computer and package it lists the
 * largest SOLL value from the selection, along with the computer's AUSWAHL column. Create also
 * registers the view in the version register with VersionAC 0, while Drop removes only the view.
 */
using System.Data.SQLite;

namespace SQL_Library {
    public class View_Rolle_Computer_Paket {

        public static bool Create(SQLiteCommand command) {
            try {
                // Without IF NOT EXISTS, creating an existing view fails and returns false, so
                // Drop runs first. The computer's AUSWAHL column is not grouped; with a single
                // MAX, SQLite takes it from the row that holds the maximum.
                command.CommandText = string.Format(@"CREATE VIEW {0} AS  
                                        SELECT DISTINCT 
                                            {14}.{15}, 
                                            {3}.{4}, 
                                            {2}.{5}, 
                                            {3}.{6}, 
                                            MAX({1}.{13}) AS {13}  
                                        FROM 
                                            {14}, {1}, {2}, {3} 
                                        WHERE 
                                            {14}.{16} = {2}.{17} AND 
                                            {1}.{7}   = {2}.{8} AND 
                                            {1}.{9}   = {3}.{10}
                                        GROUP BY
                                            {3}.{4}, 
                                            {2}.{5}, 
                                            {3}.{6}
                                        ",
                    Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                    Const.TabelleSql.QUATEREX_ROLLE_AUSWAHL,
                    Const.TabelleSql.QUATEREX_ZGRUPPE_COMPUTER,
                    Const.TabelleSql.QUATEREX_ROLLE_PAKETE,
                    Const.rollePaketeFN.IDX_ROLLE,
                    Const.ZuGruppeFN.IDX_COMPUTER,
                    Const.rollePaketeFN.IDX_PAKET,
                    Const.rolleAuswahlFN.IDX_ZUGRUPPE,
                    Const.ZuGruppeFN.IDX_ZUGRUPPE,
                    Const.rolleAuswahlFN.IDX_ROLLE_PAKET,
                    Const.rollePaketeFN.IDX,
                    Const.rollePaketeFN.IDX_ROLLE,
                    Const.rolleComputerFN.IDX_ROLLE,
                    Const.rolleAuswahlFN.SOLL,
                    Const.TabelleSql.GLOBAL_COMPUTER2,
                    Const.QUATEREX_ComputerFN.AUSWAHL,
                    Const.QUATEREX_ComputerFN.IDX,
                    Const.ZuGruppeFN.IDX_COMPUTER
                    );
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET, 0)) return false;
                
                return true;
            } catch { return false; }
        }

        public static bool Drop(SQLiteCommand command) {
            try {
                // IF EXISTS makes dropping an absent view succeed; the view's register row stays
                // in place.
                command.CommandText = string.Format("DROP VIEW IF EXISTS {0}", Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }

    }
}
