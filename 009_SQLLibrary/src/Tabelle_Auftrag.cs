/*
 * Reads and writes one SQLite order table, named by Const.TabelleSql.QUATEREX_AUFTRAG, whose rows
 * pair a computer index with a package index and carry planning flags, mode, status and error
 * fields. Every method except Update works through a SQLiteCommand owned by the caller, so
 * connection and transaction come from outside; where parameters are used they are cleared before
 * they are set. Create builds the table and Colum_ADD adds missing columns later. Insert, Update
 * and Delete mirror single DataRow changes. The SetPlanungSoll and Delete_ methods match order
 * rows against one role's computer/package pairs to set PLANUNG_SOLL to 1 or 0, insert missing
 * orders or remove rows.
 */
using System;
using System.Data;
using System.Data.SQLite;

using SQL_Library;

namespace SQL_Library
{
    /// <summary>
    /// Has only static methods and no fields, so it keeps no state between calls; all state lives
    /// in the database and in the command passed in.
    /// </summary>
    public class Tabelle_Auftrag
    {
        /// <summary>
        /// Returns true when the table exists afterwards and its entry in the version table was
        /// written, and false on any exception or when Tabelle_Version.SetFirst reports false.
        /// </summary>
        public static Boolean Create(SQLiteCommand command)
        {
            try
            {

                // Placeholders {1}, {2} and {3} are the type names TEXT, INT and INTEGER, and {4}
                // to {30} are the column names in the order listed below, so a column added here
                // needs a new index in both the text and the argument list. Example: {7} is
                // PLANUNG_SOLL and gets type {2}, giving "PLANUNG_SOLL INT DEFAULT (0)". Flag,
                // index and code columns default to 0 and text columns such as PAKETNAME and
                // KEY_IMAGE default to NULL; other queries in this class rely on those defaults.
                command.CommandText = string.Format
                (
                                    @"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {3} DEFAULT (0),
                                        {6} {3} DEFAULT (0),

                                        {7} {2} DEFAULT (0),
                                        {8} {2} DEFAULT (0),
                                        {9} {2} DEFAULT (0),
                                        {10} {2} DEFAULT (0),
                                        {11} {2} DEFAULT (0),
                                        {12} {2} DEFAULT (0),
                                        {13} {2} DEFAULT (0),

                                        {14} {1} DEFAULT (NULL),

                                        {15} {3} DEFAULT (0),
                                        {16} {3} DEFAULT (0),

                                        {17} {1} DEFAULT (NULL),
                                        {18} {1} DEFAULT (NULL),
                                        {19} {1} DEFAULT (NULL),
                                        {20} {1} DEFAULT (NULL),

                                        {21} {3} DEFAULT (0),
                                        {22} {3} DEFAULT (0),
                                        {23} {3} DEFAULT (0),

                                        {24} {1} DEFAULT (NULL),

                                        {25} {3} DEFAULT (0),
                                        {26} {3} DEFAULT (0),

                                        {27} {1} DEFAULT (NULL),

                                        {28} {2} DEFAULT (0),

                                        {29} {3} DEFAULT (0),
                                        {30} {1} DEFAULT (NULL)
                                    )", Const.TabelleSql.QUATEREX_AUFTRAG, "TEXT", "INT", "INTEGER",

                                        Const.auftragFN.IDX, Const.auftragFN.IDX_COMPUTER, Const.auftragFN.IDX_PAKET,

                                        Const.auftragFN.PLANUNG_SOLL, Const.auftragFN.PLANUNG_FORCE, Const.auftragFN.PLANUNG_CLRREG,
                                        Const.auftragFN.AUFTRAG_TMP, Const.auftragFN.AUFTRAG_SOLL, Const.auftragFN.AUFTRAG_FORCE, Const.auftragFN.AUFTRAG_CLRREG,

                                        Const.auftragFN.LAST_WRITE_TIME,

                                        Const.auftragFN.GUID_AUFTRAG, Const.auftragFN.GUID_PAKET, Const.auftragFN.ID, Const.auftragFN.VERSION, 
                                        Const.auftragFN.DATUM, Const.auftragFN.PAKETNAME,

                                        Const.auftragFN.MODE, Const.auftragFN.STATUS, Const.auftragFN.ERROR,
                                        Const.auftragFN.ERRTEXT, Const.auftragFN.RETCODE, Const.auftragFN.ERRCODE,

                                        Const.auftragFN.ENVIRONMEMTS,

                                        Const.auftragFN.ERROR_DISABLE,

                                        Const.auftragFN.IDX_IMAGE, Const.auftragFN.KEY_IMAGE
                );

                // Because of IF NOT EXISTS this does nothing on a table that is already there, so
                // columns added to the text above never reach an existing database; Colum_ADD is
                // the route for those.
                command.ExecuteNonQuery();

                // Runs on every call, including when the table already existed, and records
                // version 1 for this table through the same command.
                if (Tabelle_Version.SetFirst(command, Const.TabelleSql.QUATEREX_AUFTRAG, 0, 1, "First") == false) return false;

                return true;

            }
            catch
            {
                // An error from the CREATE statement or from the version call ends up here, so the
                // caller only sees false and not the cause.
                return false;
            }
        }

        /// <summary>
        /// Adds one order row from a DataRow. IDX is left out of the column list, so SQLite assigns
        /// the next AUTOINCREMENT key and the row's own IDX value is ignored. Returns false if any
        /// column name below is missing from the row or if the statement fails.
        /// </summary>
        public static Boolean Insert(SQLiteCommand command, System.Data.DataRow row)
        {
            try
            {
                // Each column name appears twice, once in the column list and once as the
                // parameter name after "@", and the two lists must keep the same order and count
                // of 26 entries.
                command.CommandText = "INSERT INTO " + Const.TabelleSql.QUATEREX_AUFTRAG +
                                    " ( " + Const.auftragFN.IDX_COMPUTER +
                                    ", " + Const.auftragFN.IDX_PAKET +
                                    ", " + Const.auftragFN.PLANUNG_SOLL +
                                    ", " + Const.auftragFN.PLANUNG_FORCE +
                                    ", " + Const.auftragFN.PLANUNG_CLRREG +
                                    ", " + Const.auftragFN.AUFTRAG_TMP +
                                    ", " + Const.auftragFN.AUFTRAG_SOLL +
                                    ", " + Const.auftragFN.AUFTRAG_FORCE +
                                    ", " + Const.auftragFN.AUFTRAG_CLRREG +
                                    ", " + Const.auftragFN.LAST_WRITE_TIME +
                                    ", " + Const.auftragFN.GUID_AUFTRAG +
                                    ", " + Const.auftragFN.GUID_PAKET +
                                    ", " + Const.auftragFN.ID +
                                    ", " + Const.auftragFN.VERSION +
                                    ", " + Const.auftragFN.DATUM +
                                    ", " + Const.auftragFN.PAKETNAME +
                                    ", " + Const.auftragFN.MODE +
                                    ", " + Const.auftragFN.STATUS +
                                    ", " + Const.auftragFN.ERROR +
                                    ", " + Const.auftragFN.ERRTEXT +
                                    ", " + Const.auftragFN.RETCODE +
                                    ", " + Const.auftragFN.ERRCODE +
                                    ", " + Const.auftragFN.ENVIRONMEMTS +
                                    ", " + Const.auftragFN.ERROR_DISABLE +
                                    ", " + Const.auftragFN.IDX_IMAGE +
                                    ", " + Const.auftragFN.KEY_IMAGE +
                                    @") VALUES ( @" + Const.auftragFN.IDX_COMPUTER
                                    + ", @" + Const.auftragFN.IDX_PAKET

                                    + ", @" + Const.auftragFN.PLANUNG_SOLL
                                    + ", @" + Const.auftragFN.PLANUNG_FORCE
                                    + ", @" + Const.auftragFN.PLANUNG_CLRREG
                                    + ", @" + Const.auftragFN.AUFTRAG_TMP
                                    + ", @" + Const.auftragFN.AUFTRAG_SOLL
                                    + ", @" + Const.auftragFN.AUFTRAG_FORCE
                                    + ", @" + Const.auftragFN.AUFTRAG_CLRREG

                                    + ", @" + Const.auftragFN.LAST_WRITE_TIME

                                    + ", @" + Const.auftragFN.GUID_AUFTRAG
                                    + ", @" + Const.auftragFN.GUID_PAKET
                                    + ", @" + Const.auftragFN.ID
                                    + ", @" + Const.auftragFN.VERSION
                                    + ", @" + Const.auftragFN.DATUM
                                    + ", @" + Const.auftragFN.PAKETNAME

                                    + ", @" + Const.auftragFN.MODE
                                    + ", @" + Const.auftragFN.STATUS
                                    + ", @" + Const.auftragFN.ERROR
                                    + ", @" + Const.auftragFN.ERRTEXT
                                    + ", @" + Const.auftragFN.RETCODE
                                    + ", @" + Const.auftragFN.ERRCODE

                                    + ", @" + Const.auftragFN.ENVIRONMEMTS

                                    + ", @" + Const.auftragFN.ERROR_DISABLE

                                    + ", @" + Const.auftragFN.IDX_IMAGE
                                    + ", @" + Const.auftragFN.KEY_IMAGE
                                    + ");";

                // The command is shared with other calls, so parameters left from an earlier
                // statement are removed before this statement's are added.
                command.Parameters.Clear();

                // Every value is passed as its string form, so SQLite's column type affinity
                // decides how it is stored; for example a row value 3 for IDX_COMPUTER becomes "3"
                // and is kept as the integer 3 in the INTEGER column.
                command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_COMPUTER, row[Const.auftragFN.IDX_COMPUTER]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_PAKET, row[Const.auftragFN.IDX_PAKET]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_SOLL, row[Const.auftragFN.PLANUNG_SOLL]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_FORCE, row[Const.auftragFN.PLANUNG_FORCE]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_CLRREG, row[Const.auftragFN.PLANUNG_CLRREG]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_TMP, row[Const.auftragFN.AUFTRAG_TMP]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_SOLL, row[Const.auftragFN.AUFTRAG_SOLL]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_FORCE, row[Const.auftragFN.AUFTRAG_FORCE]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_CLRREG, row[Const.auftragFN.AUFTRAG_CLRREG]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.LAST_WRITE_TIME, row[Const.auftragFN.LAST_WRITE_TIME]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.GUID_AUFTRAG, row[Const.auftragFN.GUID_AUFTRAG]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.GUID_PAKET, row[Const.auftragFN.GUID_PAKET]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.ID, row[Const.auftragFN.ID]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.VERSION, row[Const.auftragFN.VERSION]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.DATUM, row[Const.auftragFN.DATUM]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.PAKETNAME, row[Const.auftragFN.PAKETNAME]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.MODE, row[Const.auftragFN.MODE]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.STATUS, row[Const.auftragFN.STATUS]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.ERROR, row[Const.auftragFN.ERROR]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.ERRTEXT, row[Const.auftragFN.ERRTEXT]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.RETCODE, row[Const.auftragFN.RETCODE]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.ERRCODE, row[Const.auftragFN.ERRCODE]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.ENVIRONMEMTS, row[Const.auftragFN.ENVIRONMEMTS]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.ERROR_DISABLE, row[Const.auftragFN.ERROR_DISABLE]?.ToString());

                command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_IMAGE, row[Const.auftragFN.IDX_IMAGE]?.ToString());
                command.Parameters.AddWithValue("@" + Const.auftragFN.KEY_IMAGE, row[Const.auftragFN.KEY_IMAGE]?.ToString());

                // If this throws, the catch returns false and the parameters stay on the command
                // until the next method clears them.
                command.ExecuteNonQuery();
                // Clearing after success leaves the shared command without parameters for whatever
                // statement the caller runs next.
                command.Parameters.Clear();

                return true;
            }
            catch
            {
                // A missing column in the row fails at the indexer and lands here just like a
                // database error.
                return false;
            }
        }
        /// <summary>
        /// Writes every column except the key back to the row whose IDX equals the row's current
        /// IDX value. Unlike the other methods it creates its own command on the given connection
        /// and has no try/catch, so any exception reaches the caller, and it returns no result. An
        /// IDX with no matching row changes nothing and raises no error.
        /// </summary>
        public static void Update(SQLiteConnection connection, DataRow row)
        {
            // The SET list has the same 26 columns as Insert, each as "name = @name", and IDX
            // appears only in the WHERE clause.
            String sqlcmd = "UPDATE " + Const.TabelleSql.QUATEREX_AUFTRAG +
                                    " SET " + Const.auftragFN.IDX_COMPUTER + " = @" + Const.auftragFN.IDX_COMPUTER +
                                    " , " + Const.auftragFN.IDX_PAKET + " = @" + Const.auftragFN.IDX_PAKET +

                                    " , " + Const.auftragFN.PLANUNG_SOLL + " = @" + Const.auftragFN.PLANUNG_SOLL +
                                    " , " + Const.auftragFN.PLANUNG_FORCE + " = @" + Const.auftragFN.PLANUNG_FORCE +
                                    " , " + Const.auftragFN.PLANUNG_CLRREG + " = @" + Const.auftragFN.PLANUNG_CLRREG +
                                    " , " + Const.auftragFN.AUFTRAG_TMP + " = @" + Const.auftragFN.AUFTRAG_TMP +
                                    " , " + Const.auftragFN.AUFTRAG_SOLL + " = @" + Const.auftragFN.AUFTRAG_SOLL +
                                    " , " + Const.auftragFN.AUFTRAG_FORCE + " = @" + Const.auftragFN.AUFTRAG_FORCE +
                                    " , " + Const.auftragFN.AUFTRAG_CLRREG + " = @" + Const.auftragFN.AUFTRAG_CLRREG +

                                    " , " + Const.auftragFN.LAST_WRITE_TIME + " = @" + Const.auftragFN.LAST_WRITE_TIME +

                                    " , " + Const.auftragFN.GUID_AUFTRAG + " = @" + Const.auftragFN.GUID_AUFTRAG +
                                    " , " + Const.auftragFN.GUID_PAKET + " = @" + Const.auftragFN.GUID_PAKET +
                                    " , " + Const.auftragFN.ID + " = @" + Const.auftragFN.ID +
                                    " , " + Const.auftragFN.VERSION + " = @" + Const.auftragFN.VERSION +
                                    " , " + Const.auftragFN.DATUM + " = @" + Const.auftragFN.DATUM +
                                    " , " + Const.auftragFN.PAKETNAME + " = @" + Const.auftragFN.PAKETNAME +

                                    " , " + Const.auftragFN.MODE + " = @" + Const.auftragFN.MODE +
                                    " , " + Const.auftragFN.STATUS + " = @" + Const.auftragFN.STATUS +
                                    " , " + Const.auftragFN.ERROR + " = @" + Const.auftragFN.ERROR +
                                    " , " + Const.auftragFN.ERRTEXT + " = @" + Const.auftragFN.ERRTEXT +
                                    " , " + Const.auftragFN.RETCODE + " = @" + Const.auftragFN.RETCODE +
                                    " , " + Const.auftragFN.ERRCODE + " = @" + Const.auftragFN.ERRCODE +

                                    " , " + Const.auftragFN.ENVIRONMEMTS + " = @" + Const.auftragFN.ENVIRONMEMTS +

                                    " , " + Const.auftragFN.ERROR_DISABLE + " = @" + Const.auftragFN.ERROR_DISABLE +

                                    " , " + Const.auftragFN.IDX_IMAGE + " = @" + Const.auftragFN.IDX_IMAGE +
                                    " , " + Const.auftragFN.KEY_IMAGE + " = @" + Const.auftragFN.KEY_IMAGE +

                                    " WHERE " + Const.auftragFN.IDX + " = @" + Const.auftragFN.IDX;

            // A new command, so no parameters from a shared command can leak in and no clearing is
            // needed.
            SQLiteCommand command = new SQLiteCommand(sqlcmd, connection);

            // The key is bound from the row's current version, so the row must not be in the
            // Deleted state when this is called; Delete uses the original version for that case.
            command.Parameters.AddWithValue("@" + Const.auftragFN.IDX, row[Const.auftragFN.IDX]);
            // Values are bound as the raw row objects, not converted to strings as in Insert, so
            // each parameter keeps the type of its .NET value.
            command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_COMPUTER, row[Const.auftragFN.IDX_COMPUTER]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_PAKET, row[Const.auftragFN.IDX_PAKET]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_SOLL, row[Const.auftragFN.PLANUNG_SOLL]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_FORCE, row[Const.auftragFN.PLANUNG_FORCE]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_CLRREG, row[Const.auftragFN.PLANUNG_CLRREG]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_TMP, row[Const.auftragFN.AUFTRAG_TMP]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_SOLL, row[Const.auftragFN.AUFTRAG_SOLL]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_FORCE, row[Const.auftragFN.AUFTRAG_FORCE]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.AUFTRAG_CLRREG, row[Const.auftragFN.AUFTRAG_CLRREG]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.LAST_WRITE_TIME, row[Const.auftragFN.LAST_WRITE_TIME]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.GUID_AUFTRAG, row[Const.auftragFN.GUID_AUFTRAG]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.GUID_PAKET, row[Const.auftragFN.GUID_PAKET]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.ID, row[Const.auftragFN.ID]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.VERSION, row[Const.auftragFN.VERSION]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.DATUM, row[Const.auftragFN.DATUM]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.PAKETNAME, row[Const.auftragFN.PAKETNAME]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.MODE, row[Const.auftragFN.MODE]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.STATUS, row[Const.auftragFN.STATUS]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.ERROR, row[Const.auftragFN.ERROR]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.ERRTEXT, row[Const.auftragFN.ERRTEXT]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.RETCODE, row[Const.auftragFN.RETCODE]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.ERRCODE, row[Const.auftragFN.ERRCODE]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.ENVIRONMEMTS, row[Const.auftragFN.ENVIRONMEMTS]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.ERROR_DISABLE, row[Const.auftragFN.ERROR_DISABLE]);

            command.Parameters.AddWithValue("@" + Const.auftragFN.IDX_IMAGE, row[Const.auftragFN.IDX_IMAGE]);
            command.Parameters.AddWithValue("@" + Const.auftragFN.KEY_IMAGE, row[Const.auftragFN.KEY_IMAGE]);

            // Runs outside any transaction unless one is already active on the connection.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the table row whose IDX matches the DataRow's key. It has no try/catch, so
        /// failures reach the caller, and a key with no matching row deletes nothing.
        /// </summary>
        public static void Delete(SQLiteCommand command, System.Data.DataRow row)
        {
            command.CommandText = "DELETE FROM " + Const.TabelleSql.QUATEREX_AUFTRAG + " WHERE " + Const.auftragFN.IDX + "=@" + Const.auftragFN.IDX;
            command.Parameters.Clear();
            // The original version is read because a DataRow marked as deleted throws when its
            // current values are read; this also works for rows that were only modified.
            command.Parameters.AddWithValue("@" + Const.auftragFN.IDX, row[Const.auftragFN.IDX, DataRowVersion.Original]);
            command.ExecuteNonQuery();
            // Leaves the shared command without parameters for the next statement.
            command.Parameters.Clear();
        }



        /// <summary>
        /// Sets PLANUNG_SOLL from 0 to 1 on order rows whose computer/package pair the role
        /// idxRolle lists with SOLL = 1 and AUSWAHL = 1 in the role-computer-package table. Rows
        /// already at 1 and pairs not listed for this role are left alone. Example: role 5 lists
        /// computer 3 with package 7, SOLL 1, AUSWAHL 1; an order (3, 7) with PLANUNG_SOLL 0
        /// becomes 1, an order (3, 8) does not change. Returns false on any exception.
        /// </summary>
        public static bool SetPlanungSoll_Install_Update(SQLiteCommand command, int idxRolle)
        {
            // idxRolle is an int formatted straight into the SQL text, while the table and column
            // names come from the Const classes, so no parameters are used and none are cleared.
            // The subquery joins the order table with the role table and returns the IDX of every
            // order whose pair matches; the outer UPDATE then limits itself to those keys.
            try
            {
                // Einträge vorhanden -> update außer lokale ändern erhalten

                command.CommandText = string.Format
                (
                                        @"UPDATE {0}
                                                SET {5}=1 WHERE {0}.{2} IN
                                                (
                                                    SELECT {0}.{2} 
                                                    FROM {0}, {1}  
                                                    WHERE
                                                        {1}.{8} = {9} AND 
                                                        {1}.{6} = {0}.{3} AND    
                                                        {1}.{7} = {0}.{4} AND    
                                                        {1}.{10} = 1 AND
                                                        {1}.{11} = 1 

                                                )AND
                                                {0}.{5} = 0
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,
                                            Const.rolleAuswahlFN.SOLL,
                                            Const.QUATEREX_ComputerFN.AUSWAHL
                );

                // Sets nothing when the role lists no matching pairs, which is not an error.
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets PLANUNG_SOLL to 1 on order rows with MODE 2 whose computer/package pair does not
        /// appear for role idxRolle, whatever their SOLL or AUSWAHL values in the role table.
        /// Example: an order (3, 9) with MODE 2 and no role entry (3, 9) is set to 1, while an
        /// order (3, 7) that the role lists keeps its value. Rows already at 1 are written again
        /// with the same value.
        /// </summary>
        public static bool SetPlanungSoll_Install_Update2(SQLiteCommand command, int idxRolle)
        {
            // The NOT IN subquery gathers keys of orders whose pair matches any entry of this
            // role; since IDX is the primary key it is never NULL, so NOT IN behaves as a plain
            // exclusion. The literal 2 is formatted in as {12} and compared with MODE.
            try
            {
                // Einträge vorhanden -> update außer lokale ändern erhalten

                command.CommandText = string.Format
                (
                                        @"UPDATE {0}
                                                SET {5}=1 
                                                WHERE 
                                                {0}.{2} NOT IN
                                                (
                                                    SELECT {0}.{2} 
                                                    FROM {0}, {1}  
                                                    WHERE
                                                        {1}.{8} = {9} AND 
                                                        {1}.{6} = {0}.{3} AND    
                                                        {1}.{7} = {0}.{4}    
                                                )AND
                                                {0}.{11} = {12}
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,
                                            Const.rolleAuswahlFN.SOLL,
                                            Const.auftragFN.MODE,
                                            2

                );

                // Returns true even when no row matched.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Creates order rows for pairs that role idxRolle lists with SOLL = 1 and AUSWAHL = 1 but
        /// that have no order row yet, then fills ID and PAKETNAME for rows that lack a package
        /// name. The two statements run in this order so the new rows, whose PAKETNAME starts as
        /// NULL, are picked up by the second one. Returns false on the first exception; if the
        /// INSERT fails the UPDATE is not run.
        /// </summary>
        public static bool SetPlanungSoll_Install_Join(SQLiteCommand command, int idxRolle)
        {
            // The LEFT JOIN matches on computer and package only, so an order for the pair from
            // any source counts as existing; where none matches, the joined PLANUNG_SOLL is NULL
            // and the pair is inserted with PLANUNG_SOLL 1 and the number 34 in KEY_IMAGE, other
            // columns taking their defaults. Example: role 5 lists (3, 9) and no order (3, 9)
            // exists, so one row (3, 9) is added. If the role table holds the same pair twice for
            // this role, the SELECT yields it twice and two rows are inserted.
            try
            {
                // Einträge fehlen -> insert

                command.CommandText = string.Format
                (
                                                    @"INSERT INTO {0} ({2}, {3}, {4}, {7})
                                        SELECT {1}.{5}, {1}.{6}, 1, {8}
                                        FROM {1}
                                        LEFT JOIN {0} ON {1}.{5}={0}.{2} AND {1}.{6}={0}.{3} 
                                        WHERE {0}.{4} is NULL AND {1}.{9}={10} AND {1}.{11}=1 AND {1}.{12}=1
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,

                                            Const.auftragFN.KEY_IMAGE,
                                            34,

                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,
                                            Const.rolleAuswahlFN.SOLL,
                                            Const.QUATEREX_ComputerFN.AUSWAHL

                );

                // After this, every matching pair of the role has an order row, which the
                // following UPDATE then completes.
                command.ExecuteNonQuery();


                // name und id aus der Paket tabelle eintragen

                command.CommandText = string.Format
                (
                                            @"UPDATE {0} SET
                                            {3} = (SELECT {1}.{6} FROM {1} WHERE {0}.{2}={1}.{5}),
                                            {4} = (SELECT {1}.{7} FROM {1} WHERE {0}.{2}={1}.{5})   
                                            WHERE {0}.{4} is NULL
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_PAKET,

                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.ID,
                                            Const.auftragFN.PAKETNAME,

                                            Const.paketFN.IDX,
                                            Const.paketFN.ID,
                                            Const.paketFN.NAME

                );

                // Each subquery looks up the package whose IDX equals the order's IDX_PAKET. If no
                // package matches, both subqueries yield NULL, so PAKETNAME stays NULL and the row
                // is tried again on the next call.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Mirror of SetPlanungSoll_Install_Update: sets PLANUNG_SOLL from 1 to 0 on order rows
        /// whose pair the role lists with SOLL = 0 and AUSWAHL = 1. Rows already at 0 are not
        /// touched. Example: role 5 lists (3, 7) with SOLL 0 and AUSWAHL 1, so an order (3, 7) at 1
        /// becomes 0. Returns false on any exception.
        /// </summary>
        public static bool SetPlanungSoll_Deinstall_Update(SQLiteCommand command, int idxRolle)
        {
            try
            {
                // Same self-join subquery as the install update, differing only in the SOLL test
                // and in the required starting value of PLANUNG_SOLL.
                command.CommandText = string.Format
                (
                                        @"UPDATE {0}
                                                SET {5}=0 
                                                WHERE 
                                                {0}.{2} IN
                                                (
                                                    SELECT {0}.{2} 
                                                    FROM {0}, {1}  
                                                    WHERE
                                                        {1}.{8} = {9} AND 
                                                        {1}.{6} = {0}.{3} AND    
                                                        {1}.{7} = {0}.{4} AND    
                                                        {1}.{10} = 0 AND
                                                        {1}.{11} = 1 

                                                )AND
                                                {0}.{5} = 1
                                                
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,
                                            Const.rolleAuswahlFN.SOLL,
                                            Const.QUATEREX_ComputerFN.AUSWAHL

                );

                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets PLANUNG_SOLL from 1 to 0 on orders with MODE 1 whose pair is not listed for role
        /// idxRolle and whose package has KONFIGUARTIONSPAKET = 0 in the package table. Example: an
        /// order (3, 9) with MODE 1 and PLANUNG_SOLL 1, package 9 having KONFIGUARTIONSPAKET 0 and
        /// no role entry (3, 9), becomes 0; the same order with MODE 2 is kept at 1.
        /// </summary>
        public static bool SetPlanungSoll_Deinstall_Update_Software(SQLiteCommand command, int idxRolle)
        {
            try
            {
                // Three conditions narrow the rows: the NOT IN subquery drops orders the role
                // still lists, the IN subquery keeps packages whose flag is 0, and the final two
                // tests require PLANUNG_SOLL 1 and MODE equal to the literal 1 formatted in as
                // {11}. A package index missing from the package table fails the IN test, so such
                // orders stay unchanged.
                command.CommandText = string.Format
                (
                                        @"UPDATE {0}
                                                SET {5}=0 
                                                WHERE 
                                                {0}.{2} NOT IN
                                                (
                                                    SELECT {0}.{2} 
                                                    FROM {0}, {1}  
                                                    WHERE
                                                        {1}.{8} = {9} AND 
                                                        {1}.{6} = {0}.{3} AND    
                                                        {1}.{7} = {0}.{4}    
                                                ) AND

                                                {0}.{4} IN
                                                (
                                                    SELECT {13} FROM {12} WHERE {12}.{14}=0
                                                ) AND

                                                {0}.{5} = 1 AND
                                                {0}.{10} = {11}
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,

                                            Const.auftragFN.MODE,
                                            1,

                                            Const.TabelleSql.QUATEREX_PAKET,
                                            Const.paketFN.IDX,
                                            Const.paketFN.KONFIGUARTIONSPAKET

                );

                // Returns true also when no row qualified.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Like SetPlanungSoll_Deinstall_Update_Software but for packages whose KONFIGUARTIONSPAKET
        /// flag is 1, and without any MODE condition, so orders for such packages are reset from 1
        /// to 0 in any mode once the role no longer lists their pair.
        /// </summary>
        public static bool SetPlanungSoll_Deinstall_Update_Konfiguration(SQLiteCommand command, int idxRolle)
        {
            try
            {
                // The argument list matches the software variant, but the text ends after the
                // PLANUNG_SOLL test and never references {10} or {11}, which is why MODE plays no
                // part here.
                command.CommandText = string.Format
                (
                                        @"UPDATE {0}
                                                SET {5}=0 
                                                WHERE 
                                                {0}.{2} NOT IN
                                                (
                                                    SELECT {0}.{2} 
                                                    FROM {0}, {1}  
                                                    WHERE
                                                        {1}.{8} = {9} AND 
                                                        {1}.{6} = {0}.{3} AND    
                                                        {1}.{7} = {0}.{4}    
                                                ) AND

                                                {0}.{4} IN
                                                (
                                                    SELECT {13} FROM {12} WHERE {12}.{14}=1
                                                ) AND

                                                {0}.{5} = 1
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.PLANUNG_SOLL,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,

                                            Const.auftragFN.MODE,
                                            1,

                                            Const.TabelleSql.QUATEREX_PAKET,
                                            Const.paketFN.IDX,
                                            Const.paketFN.KONFIGUARTIONSPAKET

                );

                // Returns true even when nothing was reset.
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every order row that has both PLANUNG_SOLL 0 and MODE 0, across all computers,
        /// packages and roles. Returns false on any exception.
        /// </summary>
        public static bool Delete_Planung0Mode0(SQLiteCommand command)
        {
            try
            {
                // Takes no role argument, so rows set to 0 by the deinstall methods are removed
                // here only if their MODE is also 0.
                command.CommandText = string.Format
                (
                                    @"DELETE FROM {0} 
                                        WHERE 
                                            {0}.{1}=0 AND 
                                            {0}.{2}=0",

                                        Const.TabelleSql.QUATEREX_AUFTRAG,
                                        Const.auftragFN.PLANUNG_SOLL,
                                        Const.auftragFN.MODE
                    );

                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Deletes order rows with MODE 0 whose pair role idxRolle lists with SOLL = 0 and AUSWAHL
        /// = 1. Example: role 5 lists (3, 7) with SOLL 0 and AUSWAHL 1, so an order (3, 7) with
        /// MODE 0 is deleted and one with MODE 1 stays. Returns false on any exception.
        /// </summary>
        public static bool Delete_WithoutMode1(SQLiteCommand command, int idxRolle)
        {
            try
            {
                // Unlike the update queries, the MODE test sits inside the subquery, so the
                // subquery itself returns only the keys to delete.
                command.CommandText = string.Format
                (
                                        @"DELETE FROM {0} 
                                                WHERE 
                                                    {0}.{2} IN
                                                    (
                                                        SELECT {0}.{2} 
                                                        FROM {0}, {1}  
                                                        WHERE
                                                            {1}.{8} = {9} AND 
                                                            {1}.{6} = {0}.{3} AND    
                                                            {1}.{7} = {0}.{4} AND    
                                                            {0}.{5} = 0 AND
                                                            {1}.{10} = 0 AND
                                                            {1}.{11} = 1
                                                )
                                            ",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.MODE,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle,
                                            Const.rolleAuswahlFN.SOLL,
                                            Const.QUATEREX_ComputerFN.AUSWAHL

                );

                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }


        /// <summary>
        /// Deletes order rows with MODE 0 whose pair no entry of role idxRolle lists, whatever that
        /// entry's SOLL or AUSWAHL. Example: with role 5 listing only (3, 7), an order (4, 7) with
        /// MODE 0 is deleted. Returns false on any exception.
        /// </summary>
        public static bool Delete_WithoutMode2(SQLiteCommand command, int idxRolle)
        {
            try
            {
                // The pair test compares only against entries of the given role, so an order
                // listed only by another role also counts as not listed and is deleted when its
                // MODE is 0.
                command.CommandText = string.Format
                (
                                    @"DELETE FROM {0} 
                                        WHERE {0}.{2} NOT IN 
                                        (
                                            SELECT {0}.{2} 
                                            FROM {0},{1} 
                                            WHERE 
                                                {1}.{8} = {9} AND 
                                                {1}.{6} = {0}.{3} AND    
                                                {1}.{7} = {0}.{4}    
                                        ) AND
                                        {0}.{5}=0",
                                            Const.TabelleSql.QUATEREX_AUFTRAG,
                                            Const.TabelleSql.QUATEREX_ROLLE_COMPUTER_PAKET,
                                            Const.auftragFN.IDX,
                                            Const.auftragFN.IDX_COMPUTER,
                                            Const.auftragFN.IDX_PAKET,
                                            Const.auftragFN.MODE,

                                            Const.rolleComputerFN.IDX_COMPUTER,
                                            Const.rollePaketeFN.IDX_PAKET,
                                            Const.rollePaketeFN.IDX_ROLLE,
                                            idxRolle
                                            );

                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }



        


        /// <summary>
        /// Sets PLANUNG_SOLL to the value soll on the row whose IDX equals idx. Both values are
        /// bound as strings and SQLite's column affinity converts numeric text. Any exception is
        /// swallowed and the method returns nothing, so the caller cannot tell whether a row was
        /// changed.
        /// </summary>
        public static void Update_PlannungSoll(SQLiteCommand command, String idx, string soll)
        {
            try
            {
                // Format fills {0} with the table name and {1} and {2} with the column names,
                // which also become the parameter names after "@".
                command.CommandText = string.Format("UPDATE {0} SET {2}=@{2} WHERE {0}.{1}=@{1}",
                    Const.TabelleSql.QUATEREX_AUFTRAG,
                    Const.auftragFN.IDX,
                    Const.auftragFN.PLANUNG_SOLL
                );

                // Clears parameters left on the shared command before binding the two used here.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@" + Const.auftragFN.PLANUNG_SOLL, soll);
                command.Parameters.AddWithValue("@" + Const.auftragFN.IDX, idx);

                // An idx with no matching row updates nothing without raising an error.
                command.ExecuteNonQuery();
                command.Parameters.Clear();
            }
            catch { }

        }



        /// <summary>
        /// Makes sure the order table has the column colum, adding it with type dataTyp when it is
        /// missing. Returns true if the column was found or added and false if adding it failed.
        /// Both strings are written straight into the SQL text, so they must be a valid column name
        /// and type.
        /// </summary>
        public static bool Colum_ADD(SQLiteCommand command, String colum, String dataTyp)
        {
            // Declared outside try so the reader variable exists while the probe runs; it stays
            // null if ExecuteReader fails.
            SQLiteDataReader sr = null;
            try
            {

                // Selecting the column is the existence check: on an empty table the query still
                // compiles and succeeds, and it fails only when the column or table is missing or
                // the text is invalid.
                command.CommandText = string.Format("SELECT {1} FROM {0} limit 1",
                    Const.TabelleSql.QUATEREX_AUFTRAG,
                    colum
               );

                // Any exception from here on, not just a missing column, sends control to the
                // catch and leads to an ALTER TABLE attempt.
                sr = command.ExecuteReader();
                sr.Read();
                // The reader is closed and disposed right away so no open reader stays on the
                // shared command.
                sr.Close();
                sr.Dispose();

                return true;
            }
            catch
            {

                // Reached whenever the probe failed; if the column does exist and the probe failed
                // for another reason, the ALTER TABLE fails too and false is returned.
                try
                {
                    // SQLite's ADD without the COLUMN keyword adds the column with no default, so
                    // existing rows get NULL in it.
                    command.CommandText = string.Format("ALTER TABLE {0} ADD {1} {2}",
                        Const.TabelleSql.QUATEREX_AUFTRAG,
                        colum,
                        dataTyp
                        );

                    command.ExecuteNonQuery();

                    return true;
                }
                catch
                {
                    // Reached when the column can neither be read nor added, for example when the
                    // table itself is missing.
                    return false;
                }


            }
        }

    }
}
