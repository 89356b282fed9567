/*
 * Static helpers wrap System.Data.SQLite for the table classes: create a database file, open and
 * close a connection, bind a caller's command to a new transaction, commit, dispose, and drop a
 * table, plus set and clear a marker file. The expected order is Open, Transaction_Begin, calls
 * that reuse the bound command, Transaction to commit, Transaction_Close, then Close. Most methods
 * turn any exception into false; Open, Transaction and Transaction_Close let exceptions reach the
 * caller.
 */
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Reflection;

namespace SQL_Library {
    public class SQL_Main {

        // FILE ///////////////////////////////////////////////////////////////////////////////////////

        public static bool CreateFile(string path) {
            try {
                SQLiteConnection.CreateFile(path);
                return true;
            } catch { return false; }
        }

        public static bool Change_Set() {
            try {
                // The marker file sits in the entry assembly's directory, and success is judged by
                // checking for the file afterwards, so a file that already existed also gives
                // true.
                string file = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "QUATEREX-FTP.change");
                FileStream fs = File.Create(file);
                fs.Close();
                return File.Exists(file);
            } catch { return false; }
        }

        public static bool Change_Clear() {
            try {
                string file = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "QUATEREX-FTP.change");
                // File.Delete does not throw when the file is absent, so clearing a marker that is
                // already gone still returns true.
                File.Delete(file);
                return !File.Exists(file);
            } catch { return false; }
        }

        // SQL ///////////////////////////////////////////////////////////////////////////////////////

        public static SQLiteConnection Open(string dataSource, string password) {
            SQLiteConnection connection = new SQLiteConnection();
            connection.ConnectionString = string.Format("Data Source={0} ; Password={1}", dataSource, password);
            connection.ParseViaFramework = true;
            connection.Open();
            return connection;
        }
        public static bool Close(SQLiteConnection connection) {
            try 
            { connection.Close();
            return true;}
            catch { return false; }
        }

        /// <summary>
        /// The command must already exist, because only its properties are set here; the new
        /// transaction goes back through the ref parameter and is attached to the command, so every
        /// later call with this command runs inside it.
        /// </summary>
        public static bool Transaction_Begin(SQLiteConnection connection, ref SQLiteCommand command, ref SQLiteTransaction transaction) {
            try {
                command.CommandType = CommandType.Text;
                command.Connection = connection;
                transaction = connection.BeginTransaction();
                command.Transaction = transaction;
                return true;
            } catch { return false; }
        }
        public static void Transaction(SQLiteTransaction transaction) {
            transaction.Commit();
        }
        public static void Transaction_Close(SQLiteCommand command, SQLiteTransaction transaction) {
            // Disposing a transaction that was never committed rolls it back, so calling this
            // without Transaction first discards the work.
            transaction.Dispose();
            command.Dispose();
        }
        public static bool Table_Drop(SQLiteCommand command, string tabelle) {
            try {
                command.CommandText = string.Format("DROP TABLE {0}", tabelle);
                command.ExecuteNonQuery();
                return true;
            } catch { return false; }
        }
    }
}
