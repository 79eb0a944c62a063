/*
 * Keeps a Jet/Access database file named Firmy.mdb that lists companies, with one row per company
 * in the Firmy table. The static methods check whether the file exists or create it by copying a
 * template .mdb from the executable's Data folder and running CREATE TABLE. The constructor
 * records the folder and runs a schema upgrade that adds FIR_CompanyCode, which counts as success
 * if the column already exists. Each instance method builds its own OleDbConnection from that
 * folder for a single select, insert, delete or update. Adding and deleting a company also creates
 * or removes a per-company folder through CompanyDatabase. Most failures are logged through Logger
 * and reported as false, null or an empty string.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;
namespace PAT.Dane
{
    class CompaniesDatabase
    {
        /// <summary>
        /// Every path is built by plain concatenation with this name and no separator, so each
        /// folder passed in must already end with one. For example, "C:\Data\" gives
        /// "C:\Data\Firmy.mdb".
        /// </summary>
        private static string strCompaniesDbFileName = "Firmy.mdb";
        /// <summary>
        /// Ends with "Data Source=" so the full file path can be appended directly to form a
        /// complete Jet 4.0 connection string.
        /// </summary>
        private static string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
        /// <summary>
        /// The schema already contains FIR_CompanyCode, so on a newly created file the upgrade's
        /// ALTER TABLE hits the duplicate-name error and is treated as success.
        /// </summary>
        private static string cmdCreateTableFirmy = "CREATE TABLE `Firmy` (`FIRk_1_ID` COUNTER NOT NULL IDENTITY PRIMARY KEY, `FIR_Nazwa` TEXT(255),`FIR_Miasto` TEXT(255),`FIR_Ulica` TEXT(255),`FIR_Kod` TEXT(255),`FIR_Telefon` TEXT(255),`FIR_Email` TEXT(255),`FIR_CompanyCode` TEXT(255))";
        private string dbPath;
        internal string DbPath { get { return dbPath; } }
        /// <summary>
        /// Methods checks if databse files exists
        /// </summary>
        /// <param name="path">string with path to databse</param>
        /// <returns>true if exists, false if not</returns>
        public static bool DatabaseFilesExists(string path)
        {
            // Both the folder and the file inside it must exist. A missing folder short-circuits
            // the check before the file path is tested.
            if (!Directory.Exists(path) ||
                !File.Exists(path + strCompaniesDbFileName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Method tries to create new database files
        /// </summary>
        /// <param name="path">string with path to database</param>
        public static bool TryToCreateDatabase(string path)
        {
            try
            {
                // CreateDirectory does nothing if the folder already exists, so this step does not
                // fail on an existing folder.
                Directory.CreateDirectory(path);
                ApplicationDataAndAccesInSystem.SetDirectoryAttributes(path);

                string sourceFile = Path.GetDirectoryName(Application.ExecutablePath) + "\\Data\\empty.mdb";
                string destFile = path + strCompaniesDbFileName;
                // The overwrite flag is true, so an existing Firmy.mdb in the folder is replaced
                // by the empty template.
                File.Copy(sourceFile, destFile, true);
                ApplicationDataAndAccesInSystem.SetFileAttributes(destFile);

                // The table is created on the copied file. An error at any step is caught below
                // and returns false, and the folder or copy already made stays in place.
                using (OleDbConnection connection =
                    new OleDbConnection(connectionString + path + strCompaniesDbFileName))
                {
                    connection.Open();
                    using (OleDbCommand command =
                        new OleDbCommand(cmdCreateTableFirmy, connection))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Standard constructor
        /// </summary>
        /// <param name="opened">out bool, if database got opened</param>
        /// <param name="location">string with database location</param>
        public CompaniesDatabase(out bool opened, string location)
        {
            // The path is stored before the existence check, so DbPath is set even when opened
            // comes out false.
            dbPath = location;
            if (!File.Exists(dbPath + strCompaniesDbFileName))
            {
                opened = false;
                return;
            }
            // The upgrade runs every time an instance is built. Opening counts as successful only
            // if the upgrade reports success.
            opened = DoDbUpgrade();
        }

        private bool DoDbUpgrade()
        {
            // Starts true and becomes false if any added column fails, so more AddNewColumn calls
            // can be chained here.
            bool reply = true;
            if (!AddNewColumn("FIR_CompanyCode", "255"))
            {
                reply = false;
            }
            return reply;
        }

        private bool AddNewColumn(string columnName, string textLength)
        {
            try
            {
                using (OleDbConnection connection =
                    new OleDbConnection(GetFirmymdbConnectionString()))
                {
                    connection.Open();
                    // The column name and length go straight into the SQL text. The only caller
                    // passes constants.
                    using (OleDbCommand command = new OleDbCommand("ALTER TABLE `Firmy` ADD `" + columnName + "` TEXT(" + textLength + ")", connection))
                    {
                        command.ExecuteNonQuery();
                    }
                    return true;
                }
            }
            catch (OleDbException ex)
            {
                // The unchecked cast is needed because the hex HRESULT is larger than
                // int.MaxValue. Matching it means the upgrade has already been applied, which
                // happens on every open after the first. Any other OLE DB error is logged and
                // fails the upgrade.
                if (ex.ErrorCode != unchecked((int)0x80040E21)) //Error: 'Name jest już używana przez inny obiekt w bazie danych.' (Czyli wszystko ok, kolumna istnieje)
                {
                    Logger.LogError(ex.Message + columnName);
                    Logger.LogError(ex);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }

        }

        private string GetFirmymdbConnectionString()
        {
            return connectionString + dbPath + strCompaniesDbFileName;
        }

        /// <summary>
        /// Method returns company list
        /// </summary>
        /// <returns>DataTable with companies</returns>
        public DataTable GetCompanyList()
        {
            return GetCompaniesTable("*");
        }

        /// <summary>
        /// Methods returns company list with filter
        /// </summary>
        /// <param name="filter">string containing part of comapany name</param>
        /// <returns>DataTable with matching companies</returns>
        internal DataTable GetCompaniesTable(string filter)
        {
            // An empty suffix means no WHERE clause. A null, empty or "*" filter therefore returns
            // every row.
            string sqlCommand = string.Empty;
            if (!string.IsNullOrEmpty(filter) && filter != "*")
            {
                filter = CheckFilterParameter(filter);
                // One term searches both the name and the company code, so a filter can match
                // either column.
                sqlCommand = " WHERE `FIR_Nazwa` LIKE @filterName OR `FIR_CompanyCode` LIKE @filterCode;";
            }
            try
            {
                using (OleDbConnection connection =
                    new OleDbConnection(GetFirmymdbConnectionString()))
                {
                    using (OleDbCommand command =
                        new OleDbCommand("SELECT * FROM `Firmy`" + sqlCommand,
                                         connection))
                    {
                        // Parameters are added only when the WHERE clause exists. OLE DB binds
                        // them by position, and here both get the same value, so their order does
                        // not matter.
                        if (sqlCommand.Length > 0)
                        {
                            // Wraps the filter for a contains-match. For example, "abc" becomes
                            // "%abc%" and matches "Xabc Ltd" or a code "ABC1". Any % or _ typed in
                            // the filter also acts as a wildcard.
                            command.Parameters.AddWithValue("@filterName", "%" + filter + "%");
                            command.Parameters.AddWithValue("@filterCode", "%" + filter + "%");
                        }
                        using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
                        {
                            DataSet set = new DataSet();
                            // Fill opens and closes the connection itself, which is why Open is
                            // never called here.
                            adapter.Fill(set, "Firmy");
                            return set.Tables["Firmy"];
                        }
                    }
                }
            }
            catch (OleDbException ex)
            {
                // Only OleDbException is caught. It returns null rather than an empty table, so
                // callers must check for null, and other exception types reach the caller.
                Logger.LogError(ex);
                return null;
            }
        }

        private static string CheckFilterParameter(string filter)
        {
            // Maps null or empty to "*", the value that GetCompaniesTable treats as "no filter".
            if (String.IsNullOrEmpty(filter))
            {
                filter = "*";
            }
            return filter;
        }

        /// <summary>
        /// Method adds new company to database
        /// </summary>
        /// <param name="nazwa">string with name</param>
        /// <param name="miasto">string with city</param>
        /// <param name="kod">string with post code</param>
        /// <param name="ulica">string with street but</param>
        /// <param name="telefon">string with phone number</param>
        /// <param name="email">string with email</param>
        /// <param name="companyCode">strings with comapny code</param>
        /// <returns>string with id of new company</returns>
        public string AddNewCompany(string nazwa, string miasto, string kod,
                                    string ulica, string telefon, string email, string companyCode)
        {
            try
            {
                // FIRk_1_ID is left out because it is a COUNTER column that the database fills in.
                string insertCommand = "INSERT INTO `Firmy` " +
                                       "(`FIR_Nazwa`,`FIR_Miasto`,`FIR_Ulica`,`FIR_Kod`,`FIR_Telefon`,`FIR_Email`,`FIR_CompanyCode`) " +
                                       "VALUES (@FIR_Nazwa,@FIR_Miasto,@FIR_Ulica,@FIR_Kod,@FIR_Telefon,@FIR_Email,@FIR_CompanyCode)";

                using (
                    OleDbConnection conn = new OleDbConnection(GetFirmymdbConnectionString())
                    )
                {
                    conn.Open();
                    using (OleDbCommand comm = new OleDbCommand(insertCommand, conn))
                    {
                        // Char with size 255 matches the TEXT(255) columns. Parameters are added
                        // in the same order as the placeholders, since OLE DB binds them by
                        // position.
                        comm.Parameters.Add("@FIR_Nazwa", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Nazwa"].Value = nazwa;
                        comm.Parameters.Add("@FIR_Miasto", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Miasto"].Value = miasto;
                        comm.Parameters.Add("@FIR_Ulica", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Ulica"].Value = ulica;
                        comm.Parameters.Add("@FIR_Kod", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Kod"].Value = kod;
                        comm.Parameters.Add("@FIR_Telefon", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Telefon"].Value = telefon;
                        comm.Parameters.Add("@FIR_Email", OleDbType.Char, 255);
                        comm.Parameters["@FIR_Email"].Value = email;
                        comm.Parameters.Add("@FIR_CompanyCode", OleDbType.Char, 255);
                        comm.Parameters["@FIR_CompanyCode"].Value = companyCode;
                        comm.ExecuteNonQuery();
                    }

                    string value = string.Empty;
                    // The new ID is taken as the highest counter value, read on the same
                    // connection right after the insert. For example, if the highest ID was 7
                    // before the insert, this returns "8".
                    using (OleDbCommand command = new OleDbCommand("SELECT MAX(`FIRk_1_ID`) FROM `Firmy`", conn))
                    {
                        value = command.ExecuteScalar().ToString();
                    }
                    // The company folder is the database folder plus the ID, for example
                    // "C:\Data\" and "8" give "C:\Data\8".
                    CompanyDatabase.TryCreateKatalogFirmy(dbPath + value);
                    return value;
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                // An empty string marks failure. If the error came after ExecuteNonQuery, the row
                // has already been inserted.
                return string.Empty;
            }
        }

        /// <summary>
        /// Methods deletes company
        /// </summary>
        /// <param name="databasesFolder">string with company folder location</param>
        /// <param name="CompanyID">string with company id</param>
        /// <returns>true if company got deleted, false - if not</returns>
        public bool DeleteCompany(string databasesFolder, string CompanyID)
        {
            // The company folder is removed first, and a failure there leaves the row untouched.
            // If the DELETE then fails, the folder is already gone while the row remains.
            if (!CompanyDatabase.TryToDeleteCompanyCatalog(databasesFolder, CompanyID))
            {
                return false;
            }
            try
            {
                string deleteCommand = "DELETE FROM `Firmy` WHERE `FIRk_1_ID`=@FIR_ID";

                using (
                    OleDbConnection conn = new OleDbConnection(GetFirmymdbConnectionString())
                    )
                {
                    conn.Open();
                    using (OleDbCommand comm = new OleDbCommand(deleteCommand, conn))
                    {
                        // The string ID is bound as a numeric parameter, so a non-numeric ID fails
                        // during execution and returns false.
                        comm.Parameters.Add("@FIR_ID", OleDbType.Numeric, 50);
                        comm.Parameters["@FIR_ID"].Value = CompanyID;
                        comm.ExecuteNonQuery();
                        // Returns true whether or not a row matched, because the affected-row
                        // count is not checked.
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Method gets informations about company
        /// </summary>
        /// <param name="ID">string containing company id</param>
        /// <param name="companyName">out string containing companies name</param>
        /// <param name="city">out string containing companies city</param>
        /// <param name="street">out string containing companies street</param>
        /// <param name="cityCode">out string containing companies city code</param>
        /// <param name="phoneNumber">out string containing phone number</param>
        /// <param name="email">out string containing companies email</param>
        /// <param name="companyCode">out string containing companies comapny code</param>
        /// <returns>true if all informations where correct, false - if not</returns>
        public bool GetFirma(string ID,
                             out string companyName, out string city, out string street, out string cityCode,
                             out string phoneNumber, out string email, out string companyCode)
        {
            // Out parameters must be assigned on every path, including the catch. Setting them
            // before the try means a missing row or an error yields empty strings.
            companyName = string.Empty;
            city = string.Empty;
            street = string.Empty;
            cityCode = string.Empty;
            phoneNumber = string.Empty;
            email = string.Empty;
            companyCode = string.Empty;

            try
            {
                using (
                    OleDbConnection conn = new OleDbConnection(GetFirmymdbConnectionString())
                    )
                {
                    conn.Open();
                    using (OleDbCommand comm = new OleDbCommand("SELECT * FROM `Firmy` WHERE (`FIRk_1_ID`=@FIRk_1_ID)", conn))
                    {
                        using (OleDbDataAdapter adapter =
                            new OleDbDataAdapter(comm))
                        {
                            // The adapter keeps a reference to the command, so adding the
                            // parameter after building the adapter still binds it before Fill
                            // runs.
                            comm.Parameters.Add("FIRk_1_ID", OleDbType.Char, 255);
                            comm.Parameters["FIRk_1_ID"].Value = ID;

                            DataTable dt = new DataTable();
                            adapter.Fill(dt);
                            // Only the first row is read. A missing ID returns false with all
                            // outputs left empty.
                            if (dt.Rows.Count > 0)
                            {
                                companyName = dt.Rows[0]["FIR_Nazwa"].ToString();
                                city = dt.Rows[0]["FIR_Miasto"].ToString();
                                street = dt.Rows[0]["FIR_Ulica"].ToString();
                                cityCode = dt.Rows[0]["FIR_Kod"].ToString();
                                phoneNumber = dt.Rows[0]["FIR_Telefon"].ToString();
                                email = dt.Rows[0]["FIR_Email"].ToString();
                                companyCode = dt.Rows[0]["FIR_CompanyCode"].ToString();
                                return true;
                            }
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return false;
            }
        }

        /// <returns>CompanyInfo with data about actual company</returns>
        public CompanyInfo GetActualCompanyInformations()
        {
            // Looks up the row whose ID equals Program.CompanyID, using the same query and field
            // mapping as GetFirma.
            CompanyInfo ci = new CompanyInfo();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(GetFirmymdbConnectionString()))
                {
                    using (OleDbCommand comm = new OleDbCommand("SELECT * FROM `Firmy` WHERE (`FIRk_1_ID`=@FIRk_1_ID)", conn))
                    {
                        comm.Parameters.Add("FIRk_1_ID", OleDbType.Char, 255);
                        comm.Parameters["FIRk_1_ID"].Value = Program.CompanyID;

                        using (OleDbDataAdapter adapter =
                            new OleDbDataAdapter(comm))
                        {
                            DataTable dt = new DataTable();
                            // Fill opens the unopened connection itself and closes it afterwards.
                            adapter.Fill(dt);
                            if (dt.Rows.Count > 0)
                            {
                                ci.Name = dt.Rows[0]["FIR_Nazwa"].ToString();
                                ci.City = dt.Rows[0]["FIR_Miasto"].ToString();
                                ci.Street = dt.Rows[0]["FIR_Ulica"].ToString();
                                ci.PostCode = dt.Rows[0]["FIR_Kod"].ToString();
                                ci.PhoneNumber = dt.Rows[0]["FIR_Telefon"].ToString();
                                ci.Email = dt.Rows[0]["FIR_Email"].ToString();
                                ci.CompanyCode = dt.Rows[0]["FIR_CompanyCode"].ToString();
                                return ci;
                            }
                            // Both "no such row" and an exception return null, so callers cannot
                            // tell the two apart.
                            return null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
                return null;
            }
        }

        /// <summary>
        /// Methods tries to modify company parameters in DB
        /// </summary>
        /// <param name="ID">company id (firmy)</param>
        /// <param name="name">string containign name</param>
        /// <param name="city">string containign city</param>
        /// <param name="street">string containign street</param>
        /// <param name="cityCode">string containign city code</param>
        /// <param name="phoneNumber">string containign phone number</param>
        /// <param name="email">string containign email</param>
        /// <param name="companyCode">string containign company code</param>
        public bool ModifyCompany(string ID, string name, string city, string street, string cityCode,
                                  string phoneNumber, string email, string companyCode)
        {
            try
            {
                // The ID placeholder comes last in the SQL text. Because OLE DB binds by position,
                // the parameters below must be added in exactly this order.
                string command = "UPDATE `Firmy` SET "
                                 + "  `FIR_Nazwa` = @FIR_Nazwa"
                                 + ",`FIR_Miasto`= @FIR_Miasto"
                                 + ",`FIR_Ulica`= @FIR_Ulica"
                                 + ",`FIR_Kod`= @FIR_Kod"
                                 + ",`FIR_Telefon`= @FIR_Telefon"
                                 + ",`FIR_Email`= @FIR_Email"
                                 + ",`FIR_CompanyCode`= @FIR_CompanyCode"
                                 + " WHERE `FIRk_1_ID`=@FIRk_1_ID"
                    ;

                using (OleDbConnection conn = new OleDbConnection(GetFirmymdbConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand comm = new OleDbCommand(command, conn))
                    {
                        comm.Parameters.Add("FIR_Nazwa", OleDbType.Char, 255);
                        comm.Parameters["FIR_Nazwa"].Value = name;
                        comm.Parameters.Add("FIR_Miasto", OleDbType.Char, 255);
                        comm.Parameters["FIR_Miasto"].Value = city;
                        comm.Parameters.Add("FIR_Ulica", OleDbType.Char, 255);
                        comm.Parameters["FIR_Ulica"].Value = street;
                        comm.Parameters.Add("FIR_Kod", OleDbType.Char, 255);
                        comm.Parameters["FIR_Kod"].Value = cityCode;
                        comm.Parameters.Add("FIR_Telefon", OleDbType.Char, 255);
                        comm.Parameters["FIR_Telefon"].Value = phoneNumber;
                        comm.Parameters.Add("FIR_Email", OleDbType.Char, 255);
                        comm.Parameters["FIR_Email"].Value = email;
                        comm.Parameters.Add("FIR_CompanyCode", OleDbType.Char, 255);
                        comm.Parameters["FIR_CompanyCode"].Value = companyCode;
                        // The ID is added last to match its WHERE position, and its size of 50
                        // differs from the 255 used for the text fields.
                        comm.Parameters.Add("FIRk_1_ID", OleDbType.Char, 50);
                        comm.Parameters["FIRk_1_ID"].Value = ID;
                        comm.ExecuteNonQuery();
                        // Returns true even when no row has that ID, because the affected-row
                        // count is ignored.
                        return true;
                    }
                }
            }
            catch
            {
                return false;
            }
        }
    }
}
