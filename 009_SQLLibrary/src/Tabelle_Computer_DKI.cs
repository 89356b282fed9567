/*
 * Keeps the DKI part of each computer as one row in its own table. Create builds the table and
 * registers its version, and Colum_ADD grows an existing table by one column. Insert and Update
 * write from either a Typ.TabelleComputer or a DataRow, the Delete methods remove rows by key, and
 * Select_IDX reads one row back into a record. All four writers and Select_IDX rely on the column
 * order fixed in DKI_ComputerFN. Every bound value goes through SetParameters as text under the
 * names @p0, @p1 and so on, so the order of the values must match the order of the placeholders.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace SQL_Library
{
    /// <summary>
    /// Static data-access helpers for the DKI computer table (computer2: the DKI part of a computer,
    /// under the IDX of its row in the global computer table); every method takes an open command,
    /// overwrites its CommandText and parameters, and reports failure as false instead of throwing.
    /// </summary>
    public class Tabelle_Computer2_Global
    {
        /// <summary>
        /// Column order shared by Insert, Update and Select_IDX: index 0 is the key, and 1 to 10
        /// are the data columns. The licence column that Create adds is not in this list, so no
        /// insert or update in this class writes it.
        /// </summary>
        private static string[] DKI_ComputerFN = 
                {
                    Const.DKI_ComputerFN.IDX,
                    Const.DKI_ComputerFN.GUID_LAST_AUFTRAG,
                    Const.DKI_ComputerFN.GUID2_LAST_AUFTRAG,
                    Const.DKI_ComputerFN.INI_DATEI,
                    Const.DKI_ComputerFN.INI_DATEI_LASTCHANGE,
                    Const.DKI_ComputerFN.TRIGGER_AUFTRAG,
                    Const.DKI_ComputerFN.IDX_GLOBAL_GROUPS_TEST_CHANGE,
                    RESOURCE.Resource_Feldname_Computer.F19_IDX_WIN_REG,
                    Const.DKI_ComputerFN.MAC_DEFAULT,
                    Const.DKI_ComputerFN.IDX_LOGON_STANDARDBENUTZER,
                    Const.DKI_ComputerFN.AUSWAHL,
                };

        public static bool Create(SQLiteCommand command)
        {
            try
            {
                // IF NOT EXISTS lets Create run again without error, but it leaves an existing
                // table as it is, so later columns must come through Colum_ADD. IDX is a plain
                // INTEGER column with no key constraint, and rows are found only by comparing its
                // value.
                command.CommandText = $@"CREATE TABLE IF NOT EXISTS {Const.TabelleSql.DKI_COMPUTER} (
                                     {Const.DKI_ComputerFN.IDX} {Const.Sqlite.INTEGER},
                                     {Const.DKI_ComputerFN.GUID_LAST_AUFTRAG} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.GUID2_LAST_AUFTRAG} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.INI_DATEI} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.INI_DATEI_LASTCHANGE} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.TRIGGER_AUFTRAG} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.IDX_GLOBAL_GROUPS_TEST_CHANGE} {Const.Sqlite.INTEGER},
                                     {RESOURCE.Resource_Feldname_Computer.F19_IDX_WIN_REG} {Const.Sqlite.INTEGER},
                                     {Const.DKI_ComputerFN.MAC_DEFAULT} {Const.Sqlite.TEXT},
                                     {Const.DKI_ComputerFN.IDX_LOGON_STANDARDBENUTZER} {Const.Sqlite.INTEGER},
                                     {Const.DKI_ComputerFN.AUSWAHL} {Const.Sqlite.INTEGER},
                                     {Const.DKI_ComputerFN.IDX_LIZENZ} {Const.Sqlite.INTEGER}
                                     )";
                command.ExecuteNonQuery();

                // By this point the table already exists, yet a false from the version step still
                // makes Create return false.
                if (!Tabelle_Version.SetFirst(command, Const.TabelleSql.DKI_COMPUTER, (int)Const.TabelleVerSionAnzahlSpalten.DKI_Computer, (int)Const.TabelleVerSionTraeger.DKI_Computer, Const.Tabelle_Version.DKI_COMPUTER.AKTUELL.Info))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Colum_ADD(SQLiteCommand command, string colum, string dataTyp)
        {
            SQLiteDataReader reader = null;
            try
            {
                // The SELECT only probes for the column. If it runs, the column exists and nothing
                // changes. Any exception from it, not only a missing column, leads to the ALTER
                // TABLE below. Example: with no column X, Colum_ADD(cmd, "X", "INTEGER") fails the
                // probe, adds X and returns true.
                command.CommandText = $"SELECT {colum} FROM {Const.TabelleSql.DKI_COMPUTER} limit 1";
                reader = command.ExecuteReader();
                reader.Read();
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                try
                {
                    // colum and dataTyp go into the SQL text unchanged, so they must already be a
                    // valid column name and type. False comes back only when this ALTER TABLE
                    // fails as well.
                    command.CommandText = $"ALTER TABLE {Const.TabelleSql.DKI_COMPUTER} ADD {colum} {dataTyp}";
                    command.ExecuteNonQuery();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public static bool Insert(SQLiteCommand command, Typ.TabelleComputer dsComputer)
        {
            try
            {
                // The key comes from dsComputer.IDX, so it must already hold the index that
                // identifies the computer. The eleven placeholders follow DKI_ComputerFN order.
                command.CommandText = "INSERT INTO " + Const.TabelleSql.DKI_COMPUTER+
                    " ( " + DKI_ComputerFN[0] + ", " + DKI_ComputerFN[1] + ", " + DKI_ComputerFN[2] +
                        ", " + DKI_ComputerFN[3] + ", " + DKI_ComputerFN[4] + ", " + DKI_ComputerFN[5] + ", " + DKI_ComputerFN[6] +
                        ", " + DKI_ComputerFN[7] + ", " + DKI_ComputerFN[8] + ", " + DKI_ComputerFN[9] + ", " + DKI_ComputerFN[10]
                    + ") " + "VALUES ( @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);";
                // Every value is made text here. The date uses DateTime.ToString in the current
                // culture, which Select_IDX parses back with DateTime.TryParse. Check goes through
                // Convert.ToInt32, so true becomes "1" and false becomes "0".
                SetParameters(command,
                    dsComputer.IDX.ToString(), dsComputer.GUID_Last_Auftrag, dsComputer.GUID2_Last_Auftrag,
                    dsComputer.INI_Datei, dsComputer.INI_Datei_lastChange.ToString(),
                    dsComputer.Trigger_Auftrag, dsComputer.IDX_GLOBAL_GROUPS_TEST_CHANGE.ToString(),
                    dsComputer.IDX_WIN_REG.ToString(),
                    dsComputer.MAC_Default, dsComputer.IDX_LOGON_STANDARDBENUTZER.ToString(), Convert.ToInt32(dsComputer.Check).ToString());

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Insert(SQLiteCommand command, DataRow row)
        {
            try
            {
                // The key is listed last in this overload, so @p10 carries IDX while @p0 to @p9
                // carry columns 1 to 10. The value list below must keep exactly this order.
                command.CommandText = "INSERT INTO " + Const.TabelleSql.DKI_COMPUTER +
                    " ( " + DKI_ComputerFN[1] + ", " + DKI_ComputerFN[2] +
                        ", " + DKI_ComputerFN[3] + ", " + DKI_ComputerFN[4] + ", " + DKI_ComputerFN[5] + ", " + DKI_ComputerFN[6] +
                        ", " + DKI_ComputerFN[7] + ", " + DKI_ComputerFN[8] + ", " + DKI_ComputerFN[9] + ", " + DKI_ComputerFN[10] +
                        ", " + DKI_ComputerFN[0]
                    + ") " + "VALUES ( @p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10);";
                // A DBNull cell becomes an empty string through ToString. A column missing from
                // the row makes the indexer throw, which ends in false.
                SetParameters(command,
                    row[DKI_ComputerFN[1]]?.ToString(), row[DKI_ComputerFN[2]]?.ToString(),
                    row[DKI_ComputerFN[3]]?.ToString(), row[DKI_ComputerFN[4]]?.ToString(),
                    row[DKI_ComputerFN[5]]?.ToString(), row[DKI_ComputerFN[6]]?.ToString(),
                    row[DKI_ComputerFN[7]]?.ToString(),
                    row[DKI_ComputerFN[8]]?.ToString(), row[DKI_ComputerFN[9]]?.ToString(), row[DKI_ComputerFN[10]]?.ToString(),
                    row[DKI_ComputerFN[0]]?.ToString());

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Update(SQLiteCommand command, Typ.TabelleComputer dsComputer)
        {
            try
            {
                // The key is interpolated into the WHERE clause rather than bound, and as an int
                // it adds only digits and a sign. The affected-row count is ignored, so an IDX
                // with no row still returns true.
                command.CommandText = $"UPDATE {Const.TabelleSql.DKI_COMPUTER} SET " +
                    $"'{DKI_ComputerFN[1]}' = @p0," +
                    $"'{DKI_ComputerFN[2]}' = @p1," +
                    $"'{DKI_ComputerFN[3]}' = @p2," +
                    $"'{DKI_ComputerFN[4]}' = @p3," +
                    $"'{DKI_ComputerFN[5]}' = @p4," +
                    $"'{DKI_ComputerFN[6]}' = @p5," +
                    $"'{DKI_ComputerFN[7]}' = @p6," +
                    $"'{DKI_ComputerFN[8]}' = @p7," +
                    $"'{DKI_ComputerFN[9]}' = @p8," +
                    $"'{DKI_ComputerFN[10]}' = @p9" +
                    $" WHERE {DKI_ComputerFN[0]} = {dsComputer.IDX}";
                // The values are passed as objects and SetParameters turns each into text. The
                // date therefore gets the same ToString form as Insert, and Check becomes 1 or 0.
                SetParameters(command,
                    dsComputer.GUID_Last_Auftrag, dsComputer.GUID2_Last_Auftrag, dsComputer.INI_Datei,
                    dsComputer.INI_Datei_lastChange, dsComputer.Trigger_Auftrag, dsComputer.IDX_GLOBAL_GROUPS_TEST_CHANGE,
                    dsComputer.IDX_WIN_REG, dsComputer.MAC_Default, dsComputer.IDX_LOGON_STANDARDBENUTZER,
                    Convert.ToInt32(dsComputer.Check));

                command.ExecuteNonQuery();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool Update(SQLiteCommand command, DataRow row)
        {
            try
            {
                // Unlike the Typ overload, this one binds the key as @p10, taken from the row's
                // current value.
                command.CommandText = $"UPDATE {Const.TabelleSql.DKI_COMPUTER} SET " +
                    $"'{DKI_ComputerFN[1]}' = @p0," +
                    $"'{DKI_ComputerFN[2]}' = @p1," +
                    $"'{DKI_ComputerFN[3]}' = @p2," +
                    $"'{DKI_ComputerFN[4]}' = @p3," +
                    $"'{DKI_ComputerFN[5]}' = @p4," +
                    $"'{DKI_ComputerFN[6]}' = @p5," +
                    $"'{DKI_ComputerFN[7]}' = @p6," +
                    $"'{DKI_ComputerFN[8]}' = @p7," +
                    $"'{DKI_ComputerFN[9]}' = @p8," +
                    $"'{DKI_ComputerFN[10]}' = @p9" +
                    $" WHERE {DKI_ComputerFN[0]} = @p10";
                SetParameters(command,
                    row[DKI_ComputerFN[1]], row[DKI_ComputerFN[2]], row[DKI_ComputerFN[3]],
                    row[DKI_ComputerFN[4]], row[DKI_ComputerFN[5]], row[DKI_ComputerFN[6]],
                    row[DKI_ComputerFN[7]], row[DKI_ComputerFN[8]], row[DKI_ComputerFN[9]],
                    row[DKI_ComputerFN[10]], row[DKI_ComputerFN[0]]);

                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }



        public static bool Delete(SQLiteCommand command, DataRow row)
        {
            try
            {
                // The same statement serves Delete_Idx; only the source of the key differs.
                command.CommandText = $"DELETE FROM {Const.TabelleSql.DKI_COMPUTER} WHERE {Const.DKI_ComputerFN.IDX}=@p0";
                // The key is read from the Original version because reading the current values of
                // a row marked Deleted throws. A row that was only added has no Original version,
                // so that read throws too and the method returns false.
                SetParameters(command, row[Const.DKI_ComputerFN.IDX, DataRowVersion.Original]);
                command.ExecuteNonQuery();

                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Fills the DKI fields of dsComputer from the row whose key equals dsComputer.IDX; false
        /// when there is none. A licence index that was never written reads as -1.
        /// </summary>
        public static bool Select_IDX(SQLiteCommand command, ref Typ.TabelleComputer dsComputer)
        {
            SQLiteDataReader reader = null;
            try
            {
                command.CommandText = $"SELECT * FROM {Const.TabelleSql.DKI_COMPUTER} WHERE {Const.DKI_ComputerFN.IDX}=@p0";
                // dsComputer.IDX is the only input here, and every DKI field is overwritten on
                // success.
                SetParameters(command, dsComputer.IDX);
                reader = command.ExecuteReader();
                // When no row matches, the method stops here with false and dsComputer keeps its
                // old values.
                if (!reader.Read())
                {
                    reader.Close();
                    reader.Dispose();
                    return false;
                }
                dsComputer.GUID_Last_Auftrag = Convert.ToString(reader[DKI_ComputerFN[1]]);
                dsComputer.GUID2_Last_Auftrag = Convert.ToString(reader[DKI_ComputerFN[2]]);
                dsComputer.INI_Datei = Convert.ToString(reader[DKI_ComputerFN[3]]);
                // If the stored text does not parse, TryParse sets INI_Datei_lastChange to
                // DateTime.MinValue instead of keeping the previous value.
                DateTime.TryParse(Convert.ToString(reader[DKI_ComputerFN[4]]), out dsComputer.INI_Datei_lastChange);
                dsComputer.Trigger_Auftrag = Convert.ToString(reader[DKI_ComputerFN[5]]);
                // Numeric columns go through ToInt, so NULL or non-numeric text reads as 0 instead
                // of throwing.
                dsComputer.IDX_GLOBAL_GROUPS_TEST_CHANGE = ToInt(reader[DKI_ComputerFN[6]], 0);
                dsComputer.IDX_WIN_REG = ToInt(reader[DKI_ComputerFN[7]], 0);
                dsComputer.MAC_Default = Convert.ToString(reader[DKI_ComputerFN[8]]);
                dsComputer.IDX_LOGON_STANDARDBENUTZER = ToInt(reader[DKI_ComputerFN[9]], 0);
                // Any non-zero stored number reads as true, which matches the 1 or 0 written by
                // Insert and Update.
                dsComputer.Check = ToInt(reader[DKI_ComputerFN[10]], 0) != 0;
                dsComputer.IDX_LIZENZ = ToInt(reader[Const.DKI_ComputerFN.IDX_LIZENZ], -1);
                reader.Close();
                reader.Dispose();
                return true;
            }
            catch
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                return false;
            }
        }

        public static bool Delete_Idx(SQLiteCommand command, int idx)
        {
            try
            {
                command.CommandText = $"DELETE FROM {Const.TabelleSql.DKI_COMPUTER} WHERE {Const.DKI_ComputerFN.IDX}=@p0";
                // Every row carrying this key is removed, since the table does not keep IDX
                // unique.
                SetParameters(command, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static int ToInt(object value, int ifEmpty)
        {
            int i;
            // DBNull converts to "" and gives ifEmpty. Example: "7" gives 7, while "3.5" and
            // "9999999999" also give ifEmpty, because int.TryParse rejects fractions and values
            // outside the int range.
            return int.TryParse(Convert.ToString(value), out i) ? i : ifEmpty;
        }

        private static void SetParameters(SQLiteCommand command, params object[] values)
        {
            // Clearing first is needed because the same command is reused from call to call, and
            // leftover parameters would otherwise stay bound. Every value is bound as text, and
            // null becomes an empty string. In INTEGER columns SQLite's type affinity stores
            // numeric text such as "12" as the integer 12.
            command.Parameters.Clear();
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i]?.ToString() ?? "");
        }
    }
}
