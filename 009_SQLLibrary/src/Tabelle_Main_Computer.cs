using System;
using System.Data.SQLite;

namespace SQL_Library
{
    /// <summary>
    /// A computer is one row in the global computer table and one row in the computer2 table,
    /// both under the same IDX.
    /// </summary>
    public class Tabelle_Main_Computer
    {
        /// <summary>
        /// Inserts the global row, takes the IDX SQLite gave it into ds and inserts the computer2
        /// row under that IDX. False when either insert fails.
        /// </summary>
        public static bool Insert(SQLiteCommand command, ref Typ.TabelleComputer ds)
        {
            try
            {
                if (!Tabelle_Computer_Global.Insert(command, ds)) return false;

                command.CommandText = "SELECT last_insert_rowid()";
                command.Parameters.Clear();
                ds.IDX = Convert.ToInt32(command.ExecuteScalar());

                return Tabelle_Computer2_Global.Insert(command, ds);
            }
            catch
            {
                return false;
            }
        }
    }
}
