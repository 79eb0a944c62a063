/*
 * Manages a Jet .mdb database file in the Data folder under Program.WorkingDirectory, plus an
 * in-memory table of norms built from language strings. The static helpers check that the file
 * exists or create it by copying a template and adding the Rodzaj table. The constructor opens one
 * connection that the object keeps, adds Rodzaj if it is absent, and reports the result through
 * its out parameter. GetRodzaj and AddRodzaj run on that connection, so they need a constructor
 * that set OpenOK to true; Dispose closes it.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using PAT.About;
using System.IO;

namespace PAT.Dane
{
    internal class Database : IDisposable
    {
        /// <summary>
        /// Each method finds the database by joining this name to Program.WorkingDirectory plus
        /// "\Data\".
        /// </summary>
        private const string filename = "Dane.mdb";
        /// <summary>
        /// The full file path is appended right after "Data Source=".
        /// </summary>
        private const string ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        /// <summary>
        /// COUNTER makes the ID auto-increment. The same statement is used for a new file and for
        /// an existing file that lacks the table.
        /// </summary>
        private const string queryCreateRodzaj = "CREATE TABLE `Rodzaj` (`RODk_1_ID` COUNTER NOT NULL IDENTITY PRIMARY KEY, `ROD_Nazwa` TEXT(50))";

        private string dbPath;

        /// <summary>
        /// Set only by the constructor and shared by GetRodzaj and AddRodzaj. It stays null when
        /// the file is missing, which Dispose checks for.
        /// </summary>
        private OleDbConnection BazaDaneConnectionString;

        private DataTable tableNorms;

        /// <summary>
        /// The table is built on the first call and cached, so later calls return the same rows
        /// even if language strings change. Returns null if building throws.
        /// </summary>
        public DataTable TableNorms()
        {
            try
            {
                if (tableNorms == null) { tableNorms = CreateTableNorms(); }
                return tableNorms;
            }
            catch { return null; }
        }

        /// <summary>
        /// Checks only that the file exists; it is not opened or validated.
        /// </summary>
        public static bool TryOpenDatabase()
        {
            string dbDir = Program.WorkingDirectory + @"\Data\";
            if (!File.Exists(dbDir + filename))
            {
                return false;
            }
            return true;
        }

        public static bool TryCreateDatabase()
        {
            string dbDir = Program.WorkingDirectory + @"\Data\";
            try
            {
                // The template is read from the Data folder next to the executable, but the copy
                // is written under the working directory and overwrites any existing file.
                File.Copy(Path.GetDirectoryName(Application.ExecutablePath) + "\\Data\\empty.mdb", dbDir + filename, true);

                ApplicationDataAndAccesInSystem.SetFileAttributes(dbDir + filename);
            }
            catch { return false; }

            OleDbConnection con;
            OleDbCommand cmd;

            // Returns false if the copy, the attribute change, the connection or the CREATE TABLE
            // fails, so a file can exist even when this returns false.
            try
            {
                con = new OleDbConnection(ConnectionString + dbDir + filename);
                con.Open();

                cmd = new OleDbCommand(queryCreateRodzaj, con);
                cmd.ExecuteNonQuery();
                cmd.Dispose();

                con.Close();
                con.Dispose();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// OpenOK is false when the file is missing or any step throws; exceptions are logged. On
        /// success the connection stays open until Dispose.
        /// </summary>
        public Database(out bool OpenOK)
        {
            try
            {
                dbPath = Program.WorkingDirectory + @"\Data\";

                if (!File.Exists(dbPath + filename))
                {
                    OpenOK = false;
                    return;
                }

                BazaDaneConnectionString = new OleDbConnection(
                    ConnectionString + dbPath + filename);

                BazaDaneConnectionString.Open();

                // Check, if tabel 'Rodzaj' exists. If not create new table.

                DataTable dataTable = BazaDaneConnectionString.GetOleDbSchemaTable
                    (OleDbSchemaGuid.Tables, new object[] { null, null, null, null });

                bool exRodzaj = false;
                // The schema lists every table, system tables included. Only a name equal to
                // "Rodzaj" (ordinal, case-sensitive) counts.
                foreach (DataRow row in dataTable.Rows)
                {
                    switch (row["TABLE_NAME"].ToString())
                    {
                        case "Rodzaj":
                            exRodzaj = true;
                            break;
                        default:
                            break;
                    }
                }

                if (!exRodzaj)
                {
                    OleDbCommand cmd = new OleDbCommand(queryCreateRodzaj, BazaDaneConnectionString);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                OpenOK = false;
                return;
            }
            OpenOK = true;
        }

        /// <summary>
        /// Each call reads all rows into a new DataTable. It returns null after logging a failure.
        /// </summary>
        public DataTable GetRodzaj()
        {
            try
            {
                // Create the dataset.
                OleDbCommand cmd = new OleDbCommand("SELECT * FROM `Rodzaj`", BazaDaneConnectionString);
                OleDbDataAdapter ad = new OleDbDataAdapter(cmd);
                DataTable dataTable = new DataTable();
                ad.Fill(dataTable);
                return dataTable;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return null;
            }
        }

        public bool AddRodzaj(string nazwa)
        {
            try
            {
                string sqlInsert = "INSERT INTO `Rodzaj` (`ROD_Nazwa`) VALUES (@ROD_Nazwa)";

                OleDbCommand cmd = new OleDbCommand(sqlInsert, BazaDaneConnectionString);

                // OleDb binds parameters by position, so this single parameter fills the single
                // placeholder.
                cmd.Parameters.Add("@ROD_Nazwa", OleDbType.Char, 255);
                cmd.Parameters["@ROD_Nazwa"].Value = nazwa;

                cmd.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        private DataTable CreateTableNorms()
        {
            tableNorms = new DataTable();

            tableNorms.Columns.Add("NORk_1_ID");
            tableNorms.Columns.Add("NOR_ShortName");
            tableNorms.Columns.Add("NOR_Nazwa");

            // The first row has ID "-1" and null names, ahead of the real norms.
            tableNorms.Rows.Add(new object[] { "-1", null, null });

            int norm = 0;

            string s;

            s = Program.Lang.ReadString("N00", "N00", "!!!");
            tableNorms.Rows.Add(new string[] { norm.ToString(), "N00", s });

            while (norm < 20)
            {
                // For norm 0 the key is "N0", not the "N00" read above. A result of "!!!" means
                // the key was not found, and no row is added for it. For example, if N3 is
                // missing, no row has ID 3.
                s = Program.Lang.ReadString("N00", "N" + norm.ToString(), "!!!");

                // When the program type is PATProfi, norm 14 is skipped even if its string exists.
                if (Program.ProgramType == About.About.Programs.PATProfi && norm == 14)
                {
                    norm++;
                    continue;
                }

                if (s != "!!!")
                {
                    tableNorms.Rows.Add(new string[] { norm.ToString(), "N" + norm.ToString(), s });
                }

                norm++;
            }

            if (Program.IsRenlalorProgramInstance)
            {
                // The loop leaves norm at 20, so these rows get IDs 20, 21 and 22. They are added
                // even if the lookup returns "!!!".
                tableNorms.Rows.Add(new string[] { norm.ToString(), "N1_Renlalor", Program.Lang.ReadString("N00", "N1_Renlalor", "!!!") });
                norm++;
                tableNorms.Rows.Add(new string[] { norm.ToString(), "N2_Renlalor", Program.Lang.ReadString("N00", "N2_Renlalor", "!!!") });
                norm++;
                tableNorms.Rows.Add(new string[] { norm.ToString(), "N3_Renlalor", Program.Lang.ReadString("N00", "N3_Renlalor", "!!!") });
            }

            if (Program.ShowVeldatecProtocols == true)
            {
                // These IDs restart at 50, whatever IDs were used before.
                norm = 50;
                while (norm < 60)
                {
                    s = Program.Lang.ReadString("N00", Constants.VeldatecProtocolsPrerix + norm.ToString(), "!!!");
                    if (s != "!!!")
                    {
                        tableNorms.Rows.Add(new string[] { norm.ToString(), Constants.VeldatecProtocolsPrerix + norm.ToString(), s });
                    }
                    norm++;
                }
                Logger.LogInfo("Program.IsVeldatec. Lets show many protocols in BasaDane.cs, CreateTabelaNorm!");
            }

            return tableNorms;
        }

        public void Dispose()
        {
            // Returns early when the constructor stopped before creating the connection.
            if (BazaDaneConnectionString == null) { return; }
            BazaDaneConnectionString.Close();
            BazaDaneConnectionString.Dispose();
        }
    }
}
