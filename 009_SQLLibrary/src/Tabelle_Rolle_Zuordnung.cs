/*
 * Creates the three tables the role view reads, each only if it is missing, and registers each one
 * with Tabelle_Version.SetFirst at version 0. A Create returns false when its SQL throws or the
 * version step fails; in the second case the table already exists.
 */
using System.Data.SQLite;

namespace SQL_Library
{
    // The tables the role view (View_Rolle_Computer_Paket) reads: packages of a role, which
    // role packages a group of computers shall have (SOLL 1) or not (SOLL 0), and the computers
    // of a group.

    public class Tabelle_Rolle_Pakete
    {
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // Only this table has its own autoincrement key. The two tables below declare no
                // key and no unique constraint, so nothing stops the same pair from being stored
                // twice.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {1} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {2} INTEGER,
                                        {3} INTEGER
                                    )",
                    Const.TabelleSql.QUATEREX_ROLLE_PAKETE,
                    Const.rollePaketeFN.IDX,
                    Const.rollePaketeFN.IDX_ROLLE,
                    Const.rollePaketeFN.IDX_PAKET);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ROLLE_PAKETE, 0)) return false;
                return true;
            }
            catch { return false; }
        }
    }

    public class Tabelle_Rolle_Auswahl
    {
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // SOLL defaults to 0, so a row inserted without a SOLL value means the group shall
                // not have that role package.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {1} INTEGER,
                                        {2} INTEGER,
                                        {3} INTEGER DEFAULT (0)
                                    )",
                    Const.TabelleSql.QUATEREX_ROLLE_AUSWAHL,
                    Const.rolleAuswahlFN.IDX_ROLLE_PAKET,
                    Const.rolleAuswahlFN.IDX_ZUGRUPPE,
                    Const.rolleAuswahlFN.SOLL);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ROLLE_AUSWAHL, 0)) return false;
                return true;
            }
            catch { return false; }
        }
    }

    public class Tabelle_ZGruppe_Computer
    {
        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // The table declares no foreign keys, so it does not itself check that the group
                // and computer indexes exist.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {1} INTEGER,
                                        {2} INTEGER
                                    )",
                    Const.TabelleSql.QUATEREX_ZGRUPPE_COMPUTER,
                    Const.ZuGruppeFN.IDX_ZUGRUPPE,
                    Const.ZuGruppeFN.IDX_COMPUTER);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_ZGRUPPE_COMPUTER, 0)) return false;
                return true;
            }
            catch { return false; }
        }
    }
}
