using System.Data.SQLite;
using System.IO;

namespace SQL_Library
{
    /// <summary>
    /// Makes sure the database file exists in its current shape before a program uses it.
    /// </summary>
    public class DB_Syncron
    {
        /// <summary>
        /// A new file (one without the version table's own row) gets every table and view the
        /// library knows, each with its version row. Then Update.Main brings an existing file up
        /// to date; on a new one it finds every version current. The two flags are handed to
        /// Update.Main as the guard and DKI install settings of migrated installation settings.
        /// </summary>
        public static bool Syncron_TestFirst_Main(string dataSource, string password, bool guardInstall, bool dkiInstall)
        {
            try
            {
                if (!File.Exists(dataSource) && !SQL_Main.CreateFile(dataSource)) return false;
                if (!Syncron_TestFirst(dataSource, password)) return false;

                var updateVar = new Typ.Update { dkb_guardInstall = guardInstall, dkb_dkiInstall = dkiInstall };
                return Update.Main(dataSource, password, ref updateVar);
            }
            catch
            {
                return false;
            }
        }

        private static bool Syncron_TestFirst(string dataSource, string password)
        {
            var connection = SQL_Main.Open(dataSource, password);
            try
            {
                var command = new SQLiteCommand(connection);
                if (Tabelle_Version.Check_TabelleGlobalVersion(command)) return true;

                // All tables in one transaction: a failed step leaves the file without tables.
                SQLiteTransaction transaction = null;
                if (!SQL_Main.Transaction_Begin(connection, ref command, ref transaction)) return false;
                var created = Create_All(command);
                if (created) SQL_Main.Transaction(transaction);
                SQL_Main.Transaction_Close(command, transaction);
                return created;
            }
            finally
            {
                SQL_Main.Close(connection);
            }
        }

        /// <summary>
        /// The version table first, the tables a view reads before the view.
        /// </summary>
        private static bool Create_All(SQLiteCommand command)
        {
            return Tabelle_Version.Create(command)
                && Tabelle_Gruppe_Global.Create(command)
                && Tabelle_Computer_Global.Create(command)
                && Tabelle_Computer2_Global.Create(command)
                && Tabelle_Global_PasswordPCW.Create(command)
                && Tabelle_OS_Global.Create(command)
                && Tabelle_Global_LogChange.Create(command)
                && Tabelle_WinReg_Global.Create(command)
                && Tabelle_Master_Global.Create(command)
                && Tabelle_Lizenz_Global.Create(command)
                && Tabelle_Logon_Global.Create(command)
                && Tabelle_DKB_Global.Create(command)
                && Tabelle_OSD_WinImageInfo.Create(command)
                && Tabelle_DKB_System.Create(command)
                && Tabelle_DKB_Einstellungen.Create(command)
                && Tabelle_Paket_DKI.Create(command)
                && Tabelle_PaketePlatzhalter_DKI.Create(command)
                && Tabelle_ComputerPaketEinstellung.Create(command)
                && Tabelle_Rolle.Create(command)
                && Tabelle_Rolle_Pakete.Create(command)
                && Tabelle_Rolle_Auswahl.Create(command)
                && Tabelle_ZGruppe_Computer.Create(command)
                && Tabelle_Auftrag.Create(command)
                && View_Rolle_Computer_Paket.Create(command)
                && View_Rolle_Paket_Install.Create(command);
        }
    }
}
