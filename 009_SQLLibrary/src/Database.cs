/*
 * Gives several SQLite tables each a static helper class that builds SQL text, runs it through a
 * SQLiteCommand supplied by the caller and maps result rows onto Typ records. Every method
 * overwrites the command's CommandText, and most reset its Parameters, so one command can be
 * passed from call to call but must not serve two callers at once. A table has to exist before its
 * other methods work, which its class's Create ensures with CREATE TABLE IF NOT EXISTS before
 * registering the table through Tabelle_Version.SetFirst. Three of the tables also get a
 * placeholder row with key 0 on creation. Exceptions do not escape: each method catches them,
 * closes any reader it opened and reports failure as false.
 */
using SQL_Library.Const;
using System;

namespace SQL_Library
{
    /// <summary>
    /// Wraps the password table, whose password column is unique and which starts with an
    /// empty-password row at key 0.
    /// </summary>
    public class Tabelle_Global_Password
    {
        /// <summary>
        /// Does no setup; an instance is needed only to reach Insert_withIdx, the one instance
        /// method of the class.
        /// </summary>
        public Tabelle_Global_Password(bool ist = false) { }

        /// <summary>
        /// Table name read from the resources once, when the class is first used; every statement
        /// of this class targets it.
        /// </summary>
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle03_GLOBAL_PCW_PASSWORD;

        /// <summary>
        /// Creates the table and then upserts the seed row (0, ''); both statements run in one
        /// ExecuteNonQuery call. Because of INSERT OR REPLACE, calling Create again resets row 0 to
        /// an empty password instead of failing on the duplicate key.
        /// </summary>
        public static bool Create(System.Data.SQLite.SQLiteCommand command, bool first = true)
        {
            try
            {
                // Row 0 holds the empty string, so with the UNIQUE constraint no later row can
                // store an empty password.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} (
                                            {1} INTEGER PRIMARY KEY AUTOINCREMENT,
                                            {2} {3} NOT NULL UNIQUE
                                    );
                                    INSERT OR REPLACE INTO {0} ({1},{2}) Values(0,'')"
                                      , tabelle
                                      , Global_PcwPwd_FN.IDX
                                      , Global_PcwPwd_FN.PASSWORD
                                      , "TEXT");

                command.ExecuteNonQuery();

                // The table already exists at this point, so a false from SetFirst does not undo
                // its creation.
                if (!Tabelle_Version.SetFirst(command, tabelle, 1, 1, "First"))
                    return false;

                return true;
            }
            catch (Exception)
            { return false; }
        }
        /// <summary>
        /// Adds a password row and lets AUTOINCREMENT choose the key. A null password is sent as
        /// '', which collides with the seed row's unique empty value, so the insert throws and
        /// false comes back; a copy of any stored password fails the same way.
        /// </summary>
        public static bool Insert(System.Data.SQLite.SQLiteCommand command, Typ.TabelleKennwort dsPcwPwd)
        {
            try
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES (@password)"
                                                        , tabelle
                                                        , Global_PcwPwd_FN.PASSWORD);
                // Clearing first leaves exactly the one @password binding this statement uses,
                // whatever an earlier call put on the shared command.
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@password", dsPcwPwd.Password ?? string.Empty);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            { return false; }
        }
        public bool Insert_withIdx(System.Data.SQLite.SQLiteCommand command, Typ.TabelleKennwort dsPcwPwd)
        {
            try
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2}) VALUES ('{3}',@password)"
                                                        , tabelle
                                                        , Global_PcwPwd_FN.IDX
                                                        , Global_PcwPwd_FN.PASSWORD
                                                        , dsPcwPwd.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@password", dsPcwPwd.Password ?? string.Empty);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            { return false; }
        }
        /// <summary>
        /// Looks up the row whose key equals ds.IDX and copies both columns back into ds; only the
        /// first row is read. When no row matches, the column access after Read throws, the reader
        /// is closed in the catch and false is returned.
        /// </summary>
        public static bool Select_Idx(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleKennwort ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                // ds.IDX goes into the text quoted, as '3' for key 3; the comparison with the
                // integer key column still matches through column affinity.
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} ='{2}'"
                    , tabelle, Global_PcwPwd_FN.IDX, ds.IDX);
                reader = command.ExecuteReader();
                reader.Read();
                ds.IDX = Convert.ToInt32(reader[Global_PcwPwd_FN.IDX]);
                ds.Password = Convert.ToString(reader[Global_PcwPwd_FN.PASSWORD]);

                // The reader is closed and disposed here on success and in the catch on failure,
                // so no reader stays open after the method returns.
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

        /// <summary>
        /// Filters on the password column: it finds the row whose password equals ds.Password and
        /// fills ds with that row's key and password. A null password is searched as '', which
        /// matches the seed row 0 left by Create.
        /// </summary>
        public static bool Select_Name(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleKennwort ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} =@password"
                    , tabelle, Global_PcwPwd_FN.PASSWORD);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@password", ds.Password ?? string.Empty);
                reader = command.ExecuteReader();
                reader.Read();
                ds.IDX = Convert.ToInt32(reader[Global_PcwPwd_FN.IDX]);
                ds.Password = Convert.ToString(reader[Global_PcwPwd_FN.PASSWORD]);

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
    }

    /// <summary>
    /// Only creates its table; unlike the password table, no row is seeded.
    /// </summary>
    public class Tabelle_OS_Global
    {
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle04_GLOBAL_OS;

        public static bool Create(System.Data.SQLite.SQLiteCommand command, bool setFirst = true)
        {
            try
            {
                // Format slot {1} carries the text type and {2} the number type, so the key column
                // {3} gets the number type and the name column {4} the text type; swapping the two
                // arguments would swap the column types.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} (
                                                    {3} {2} PRIMARY KEY NOT NULL,   
                                                    {4} {1})"
                                                        , tabelle
                                                        , RESOURCE.Resource_Main.DataTyp_Text
                                                        , RESOURCE.Resource_Main.DataTyp_Zahl
                                                        , RESOURCE.Resource_FeldnameGlobal.PCOS_01_IDX_GlobalComputer
                                                        , RESOURCE.Resource_FeldnameGlobal.PCOS_02_Name);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, tabelle, 1, 1, "First"))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Change-log table: Select reads rows filtered by their table and action columns, and Delete
    /// removes one row by its key.
    /// </summary>
    public class Tabelle_Global_LogChange
    {
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle05_GLOBAL_LOG_CHANGE;

        public static bool Create(System.Data.SQLite.SQLiteCommand command, bool setFirst = true)
        {
            try
            {
                // Here {1} is the number type and {2} the text type, so only the record-key column
                // {5} is numeric while the table, action and last-change columns are text. No seed
                // row is written.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} (
                                                    {3} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                                    {4} {2},
                                                    {5} {1},
                                                    {6} {2},
                                                    {7} {2})"
                                                        , tabelle, RESOURCE.Resource_Main.DataTyp_Zahl
                                                        , RESOURCE.Resource_Main.DataTyp_Text
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange00_IDX
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange01_Tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange02_IDX_DATENSATZ
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange03_Aktion
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange04_LastChange);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First"))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends rather than replaces: rows that match both nameTabelle and aktion are added
        /// after whatever list already holds, so a caller wanting only fresh results must clear it
        /// first. A null argument is searched as '', which matches only rows storing an empty
        /// string, never SQL NULL.
        /// </summary>
        public static bool Select(System.Data.SQLite.SQLiteCommand command, string nameTabelle, string aktion, ref System.Collections.Generic.List<Typ.TabelleLogChange> list)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                // Both filters are bound as parameters, so a table name or action containing
                // quotes is compared literally.
                command.CommandText = string.Format("SELECT * FROM {0} WHERE {1}=@tabelle AND {2}=@aktion"
                                                        , tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange01_Tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.LogChange03_Aktion);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@tabelle", nameTabelle ?? string.Empty);
                command.Parameters.AddWithValue("@aktion", aktion ?? string.Empty);
                reader = command.ExecuteReader();

                // Each row builds a new record. Convert.ToString turns a NULL text column into '',
                // but a NULL in the record-key column makes Convert.ToInt32 throw, which ends the
                // method with false while the rows added so far stay in list.
                while (reader.Read())
                {
                    Typ.TabelleLogChange ds = new Typ.TabelleLogChange();
                    ds.IDX = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameGlobal.LogChange00_IDX]);
                    ds.Tabelle = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.LogChange01_Tabelle]);
                    ds.IDX_Datensatz = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameGlobal.LogChange02_IDX_DATENSATZ]);
                    ds.Aktion = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.LogChange03_Aktion]);
                    ds.LastChange = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.LogChange04_LastChange]);

                    list.Add(ds);
                }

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

        /// <summary>
        /// Removes the change record with key idx, the int being formatted straight into the SQL. A
        /// key that matches nothing still returns true, since deleting zero rows is not an error.
        /// </summary>
        public static bool Delete(System.Data.SQLite.SQLiteCommand command, int idx)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}"
                    , tabelle, RESOURCE.Resource_FeldnameGlobal.LogChange00_IDX, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Stores rows with key, Besitzer and Organisation text columns under an autoincrement key,
    /// seeded with an all-empty row 0. Lookups go through the private Get_Reader, which turns a
    /// missing row into false instead of an exception.
    /// </summary>
    public class Tabelle_WinReg_Global
    {
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle05_GLOBAL_WINREG;

        /// <summary>
        /// Creates the table and writes row 0 with three empty strings. Because the row is
        /// upserted, a repeated Create resets any values stored in row 0 back to ''.
        /// </summary>
        public static bool Create(System.Data.SQLite.SQLiteCommand command, bool setFirst = true)
        {
            try
            {
                // All three value columns take format slot {3}, the text type.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {3},
                                        {6} {3},
                                        {7} {3}

                                    );
                                    INSERT OR REPLACE INTO {0} ({4},{5},{6},{7}) Values(0,'','','')"
                                     , tabelle, RESOURCE.Resource_Main.DataTyp_Zahl
                                     , RESOURCE.Resource_Main.DataTyp_JaNein
                                     , RESOURCE.Resource_Main.DataTyp_Text
                                     , RESOURCE.Resource_FeldnameGlobal.WinReg00_IDX
                                     , RESOURCE.Resource_FeldnameGlobal.WinReg01_Key
                                     , RESOURCE.Resource_FeldnameGlobal.WinReg02_Besitzer
                                     , RESOURCE.Resource_FeldnameGlobal.WinReg03_Organisation);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First"))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Adds a row with a fresh autoincrement key; nulls become ''. No constraint stops a second
        /// row with the same key text, in which case Select_Key returns whichever row is read
        /// first.
        /// </summary>
        public static bool Insert(System.Data.SQLite.SQLiteCommand command, Typ.TabelleWinReg ds)
        {
            try
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2},{3}) VALUES (@key,@besitzer,@organisation)"
                                                        , tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg01_Key
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg02_Besitzer
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg03_Organisation);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@key", ds.Key ?? string.Empty);
                command.Parameters.AddWithValue("@besitzer", ds.Besitzer ?? string.Empty);
                command.Parameters.AddWithValue("@organisation", ds.Organsiation ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            { return false; }
        }

        /// <summary>
        /// Overwrites the three text columns of the row with key ds.IDX, formatted into the WHERE
        /// clause as a bare number. If no row has that key nothing changes and true is still
        /// returned.
        /// </summary>
        public static bool Update(System.Data.SQLite.SQLiteCommand command, Typ.TabelleWinReg ds)
        {
            try
            {
                command.CommandText = string.Format("UPDATE {0} SET '{2}'=@key,'{3}'=@besitzer,'{4}'=@organisation WHERE {1}={5}"
                                                        , tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg00_IDX
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg01_Key
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg02_Besitzer
                                                        , RESOURCE.Resource_FeldnameGlobal.WinReg03_Organisation
                                                        , ds.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@key", ds.Key ?? string.Empty);
                command.Parameters.AddWithValue("@besitzer", ds.Besitzer ?? string.Empty);
                command.Parameters.AddWithValue("@organisation", ds.Organsiation ?? string.Empty);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the row whose key equals ds.IDX into ds. If none matches there is no current row,
        /// Get_Reader catches the failed column access and returns false, and the reader is closed
        /// on the normal path; the outer catch covers failures of the query itself.
        /// </summary>
        public static bool Select_Idx(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleWinReg ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} = '{2}'", tabelle, RESOURCE.Resource_FeldnameGlobal.WinReg00_IDX, ds.IDX);
                reader = command.ExecuteReader();
                // The missing-row case is decided by Get_Reader, not by the value Read returns.
                reader.Read();

                bool bo = Get_Reader(reader, ref ds);

                reader.Close();
                reader.Dispose();

                return bo;
            }
            catch (Exception)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }
        }
        /// <summary>
        /// Same flow as Select_Idx, but matches the key column against ds.Key, with null sent as
        /// ''. Row 0 holds '', so an empty or null key finds the seed row and returns true.
        /// </summary>
        public static bool Select_Key(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleWinReg ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} =@key", tabelle, RESOURCE.Resource_FeldnameGlobal.WinReg01_Key);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@key", ds.Key ?? string.Empty);
                reader = command.ExecuteReader();
                reader.Read();

                bool bo = Get_Reader(reader, ref ds);

                reader.Close();
                reader.Dispose();

                return bo;
            }
            catch (Exception)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }

        }
        /// <summary>
        /// Tests whether a row equals ds in all three text columns; the result is true only when
        /// such a row exists. ds is not passed by ref, so the IDX that Get_Reader writes reaches
        /// the caller only if Typ.TabelleWinReg is a reference type.
        /// </summary>
        public static bool Select_Check(System.Data.SQLite.SQLiteCommand command, Typ.TabelleWinReg ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} =@key AND {2} =@besitzer AND {3} =@organisation", tabelle,
                    RESOURCE.Resource_FeldnameGlobal.WinReg01_Key,
                    RESOURCE.Resource_FeldnameGlobal.WinReg02_Besitzer,
                    RESOURCE.Resource_FeldnameGlobal.WinReg03_Organisation);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@key", ds.Key ?? string.Empty);
                command.Parameters.AddWithValue("@besitzer", ds.Besitzer ?? string.Empty);
                command.Parameters.AddWithValue("@organisation", ds.Organsiation ?? string.Empty);
                reader = command.ExecuteReader();
                reader.Read();

                bool bo = Get_Reader(reader, ref ds);

                reader.Close();
                reader.Dispose();

                return bo;
            }
            catch (Exception)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }
                return false;
            }
        }

        /// <summary>
        /// Copies the reader's current row into ds and is shared by every lookup of this class. It
        /// must follow a Read; without a current row the first column access throws and false is
        /// returned. A failure part way leaves the fields read before it already changed.
        /// </summary>
        private static bool Get_Reader(System.Data.SQLite.SQLiteDataReader reader, ref Typ.TabelleWinReg ds)
        {
            try
            {
                ds.IDX = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameGlobal.WinReg00_IDX]);
                ds.Key = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.WinReg01_Key]);
                ds.Besitzer = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.WinReg02_Besitzer]);
                ds.Organsiation = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.WinReg03_Organisation]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Appends every row, seed row 0 included, to list in SQLite's unspecified order. If
        /// Get_Reader fails on any row, the reader is closed and false is returned early, with the
        /// earlier rows already added.
        /// </summary>
        public static bool Select_All(System.Data.SQLite.SQLiteCommand command, ref System.Collections.Generic.List<Typ.TabelleWinReg> list)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0}", tabelle);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    Typ.TabelleWinReg ds = new Typ.TabelleWinReg();

                    if (!Get_Reader(reader, ref ds))
                    {
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }

                    list.Add(ds);
                }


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
        /// <summary>
        /// Deletes by key, formatted as a bare number; a key with no row still gives true. Deleting
        /// idx 0 removes the seed row, which the next Create writes back.
        /// </summary>
        public static bool Delete_Idx(System.Data.SQLite.SQLiteCommand command, int idx)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}"
                    , tabelle, RESOURCE.Resource_FeldnameGlobal.WinReg00_IDX, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Same layout as the registry table but with name and port text columns, and row 0 is seeded
    /// with default values from the resources instead of empty strings.
    /// </summary>
    public class Tabelle_Master_Global
    {
        private static string tabelle = RESOURCE.Resource_Tabellen.Tabelle05_GLOBAL_MASTER;

        /// <summary>
        /// Creates the table and upserts row 0 with the default name and port, so running Create
        /// again restores those defaults over any change made to row 0.
        /// </summary>
        public static bool Create(System.Data.SQLite.SQLiteCommand command, bool setFirst = true)
        {
            try
            {
                // The defaults {7} and {8} are placed between single quotes in the SQL text rather
                // than bound as parameters; the port is stored as text like the name.
                command.CommandText = string.Format(@"CREATE TABLE IF NOT EXISTS {0} 
                                    (
                                        {4} INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
                                        {5} {3},
                                        {6} {3}
                                    );
                                    INSERT OR REPLACE INTO {0} ({4},{5},{6}) Values(0,'{7}','{8}')"
                                   , tabelle, RESOURCE.Resource_Main.DataTyp_Zahl
                                   , RESOURCE.Resource_Main.DataTyp_JaNein
                                   , RESOURCE.Resource_Main.DataTyp_Text
                                   , RESOURCE.Resource_FeldnameGlobal.Master00_IDX
                                   , RESOURCE.Resource_FeldnameGlobal.Master01_Name
                                   , RESOURCE.Resource_FeldnameGlobal.Master02_Port
                                   , RESOURCE.Resource_Main.String12_MasterDienstPC_Default
                                   , RESOURCE.Resource_Main.String13_MasterPort_Default);
                command.ExecuteNonQuery();

                if (!Tabelle_Version.SetFirst(command, tabelle, 0, 1, "First"))
                    return false;

                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Adds a row whose key AUTOINCREMENT places above the seed row 0; name and port carry no
        /// uniqueness constraint, and nulls are stored as ''.
        /// </summary>
        public static bool Insert(System.Data.SQLite.SQLiteCommand command, Typ.TabelleMaster ds)
        {
            try
            {
                command.CommandText = string.Format("INSERT INTO {0} ({1},{2}) VALUES (@name,@port)"
                                                        , tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.Master01_Name
                                                        , RESOURCE.Resource_FeldnameGlobal.Master02_Port);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@port", ds.Port ?? string.Empty);
                command.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            { return false; }
        }
        /// <summary>
        /// Writes name and port to the row whose key is ds.IDX; updating IDX 0 changes the seeded
        /// defaults until the next Create restores them. No matching row still gives true.
        /// </summary>
        public static bool Update(System.Data.SQLite.SQLiteCommand command, Typ.TabelleMaster ds)
        {
            try
            {
                command.CommandText = string.Format("UPDATE {0} SET '{2}'=@name,'{3}'=@port WHERE {1}={4}"
                                                        , tabelle
                                                        , RESOURCE.Resource_FeldnameGlobal.Master00_IDX
                                                        , RESOURCE.Resource_FeldnameGlobal.Master01_Name
                                                        , RESOURCE.Resource_FeldnameGlobal.Master02_Port
                                                        , ds.IDX);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                command.Parameters.AddWithValue("@port", ds.Port ?? string.Empty);
                command.ExecuteNonQuery();

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Looks up by ds.IDX, quoted in the SQL like the other key lookups, and fills ds through
        /// Get_Reader; no matching row gives false without reaching the catch.
        /// </summary>
        public static bool Select_Idx(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleMaster ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} = '{2}'", tabelle, RESOURCE.Resource_FeldnameGlobal.Master00_IDX, ds.IDX);
                reader = command.ExecuteReader();
                reader.Read();

                bool bo = Get_Reader(reader, ref ds);

                reader.Close();
                reader.Dispose();

                return bo;
            }
            catch (Exception)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }
        }
        /// <summary>
        /// Finds the first row whose name equals ds.Name, with null searched as '', and copies it
        /// into ds; with no match Get_Reader reports false.
        /// </summary>
        public static bool Select_Name(System.Data.SQLite.SQLiteCommand command, ref Typ.TabelleMaster ds)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0} WHERE {1} =@name", tabelle, RESOURCE.Resource_FeldnameGlobal.Master01_Name);
                command.Parameters.Clear();
                command.Parameters.AddWithValue("@name", ds.Name ?? string.Empty);
                reader = command.ExecuteReader();
                reader.Read();

                bool bo = Get_Reader(reader, ref ds);

                reader.Close();
                reader.Dispose();

                return bo;
            }
            catch (Exception)
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                return false;
            }

        }
        /// <summary>
        /// Same appending behaviour as the registry Select_All; the seeded default row 0 is part of
        /// the result.
        /// </summary>
        public static bool Select_All(System.Data.SQLite.SQLiteCommand command, ref System.Collections.Generic.List<Typ.TabelleMaster> list)
        {
            System.Data.SQLite.SQLiteDataReader reader = null;

            try
            {
                command.CommandText = string.Format("SELECT * FROM  {0}", tabelle);
                reader = command.ExecuteReader();

                while (reader.Read())
                {
                    Typ.TabelleMaster ds = new Typ.TabelleMaster();

                    if (!Get_Reader(reader, ref ds))
                    {
                        reader.Close();
                        reader.Dispose();
                        return false;
                    }

                    list.Add(ds);
                }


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

        /// <summary>
        /// Maps the current row's key, name and port into ds; used by every lookup of this class
        /// and only meaningful after a Read that found a row.
        /// </summary>
        private static bool Get_Reader(System.Data.SQLite.SQLiteDataReader reader, ref Typ.TabelleMaster ds)
        {
            try
            {
                ds.IDX = Convert.ToInt32(reader[RESOURCE.Resource_FeldnameGlobal.Master00_IDX]);
                ds.Name = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.Master01_Name]);
                ds.Port = Convert.ToString(reader[RESOURCE.Resource_FeldnameGlobal.Master02_Port]);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Removes a row by numeric key and returns true even when no row matched. Removing row 0
        /// deletes the defaults until Create runs again.
        /// </summary>
        public static bool Delete_Idx(System.Data.SQLite.SQLiteCommand command, int idx)
        {
            try
            {
                command.CommandText = string.Format("DELETE FROM {0} WHERE {1}={2}"
                    , tabelle, RESOURCE.Resource_FeldnameGlobal.Master00_IDX, idx);
                command.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
