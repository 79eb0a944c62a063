/*
 * Manages one company's set of Jet database files in a single folder. Struktura.mdb holds
 * departments (Wydzialy), devices (Narzedzia) and a Settings table with the schema version, while
 * N00.mdb and N00History.mdb each hold a Pomiary measurements table. The constructor resolves the
 * folder, makes sure the measurement files exist and then runs UpgradeDb, which moves the schema
 * one step at a time from the stored version up to Program.DB_Version; each step adds columns and
 * then records its new version. Almost every other method opens a fresh OleDbConnection from the
 * same connection-string builders, runs one statement and closes it. The exception is the
 * device-ID lookup, which reuses a connection that InitDeviceIDConnection opens and
 * CloseDeviceIdConnection closes. Departments and devices are linked by Narzedzia.WYD_ID, and -1
 * marks devices that belong to no stored department.
 */
namespace PAT.Dane
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Klasa obsługująca wszystkie operacje na bazach danych
    /// </summary>
    internal class CompanyDatabase
    {
        #region Fields

        /// <summary>
        /// maksymana długość pola 
        /// </summary>
        private const string maxLength = "255";

        /// <summary>
        /// Nazwa bazy "Struktura"
        /// </summary>
        internal const string strStructureFilename = "Struktura.mdb";

        /// <summary>
        /// Nazwa bazy "N00"
        /// </summary>
        internal const string strN00Filename = "N00.mdb";

        /// <summary>
        /// Nazwa bazy "N00History"
        /// </summary>
        internal const string strN00HistoryFilename = "N00History.mdb";

        /// <summary>
        /// Common Connection string
        /// </summary>
        internal const string CommonConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=";

        /// <summary>
        /// zapytanie tworzące tabelę "Wydzialy"
        /// </summary>
        private const string queryCreateTabelaWydzialy = "CREATE TABLE `Wydzialy` (`WYDk_1_ID` INT NOT NULL IDENTITY PRIMARY KEY, " +
         "`WYD_Enable` LOGICAL," +
         "`WYD_Nazwa` TEXT(" + maxLength + ")," +
         "`WYD_Miasto` TEXT(" + maxLength + ")," +
         "`WYD_Ulica` TEXT(" + maxLength + ")," +
         "`WYD_Kod` TEXT(" + maxLength + ")," +
         "`WYD_Telefon` TEXT(" + maxLength + ")," +
         "`WYD_Email` TEXT(" + maxLength + ")," +
         "`WYD_DepartmentID` TEXT(" + maxLength + "))";

        /// <summary>
        /// zapytanie tworzące tabelę "Narzedzia"
        /// </summary>
        private const string queryCreateTabelaNarzedzia = "CREATE TABLE `Narzedzia` (`NAZk_1_ID` INT NOT NULL IDENTITY PRIMARY KEY, " +
         "`WYD_ID` INT NOT NULL," +
         "`NAZ_Nazwa` TEXT(" + maxLength + ")," +
         "`NAZ_Producent` TEXT(" + maxLength + ")," +
         "`NAZ_Typ` TEXT(50)," +
         "`NAZ_Rodzaj` TEXT(50)," +
         "`NAZ_RokProdukcji` TEXT(50)," +
         "`NAZ_KlasaBezpieczenstwa` TEXT(50)," +
         "`NAZ_Cykl` TEXT(50)," +
         "`NAZ_CzesciOdizolowane` TEXT(50)," +
         "`NAZ_PradZnam` TEXT(50)," +
         "`NAZ_NapZnam` TEXT(50)," +
         "`NAZ_MocZnam` TEXT(50)," +
         "`NAZ_NumerEwidencyjny` TEXT(" + maxLength + ")," +
         "`NAZ_NumerSeryjny` TEXT(" + maxLength + ")," +
         "`NAZ_IloscBadan` INT," +
         "`NAZ_DataKolejnegoBadania` DATE," +
         "`NAZ_KtoraNorma` TEXT(50)," +
         "`NAZ_Nadzorujacy` TEXT(" + maxLength + ")," +
         "`NAZ_Uwagi` TEXT(" + maxLength + ")," +
         "`NAZ_EmailDate` TEXT(" + maxLength + ")," +
         "`NAZ_DeviceIsHidden` TEXT(" + maxLength + "))";
        #endregion

        #region Fields - Private

        /// <summary>
        /// ścieżka do katalogu z bazami
        /// </summary>
        private string dbPath;
        #endregion

        /// <summary>
        /// Long-lived connection to Struktura.mdb, used only by the two GetDeviceID overloads so
        /// that a run of lookups does not open a connection each time. It is null until
        /// InitDeviceIDConnection succeeds, and it stays assigned after CloseDeviceIdConnection. A
        /// lookup made outside that window throws inside its try block and yields -1.
        /// </summary>
        private OleDbConnection _deviceIdConnection;

        #region Methods - Private

        /// <summary>
        /// zaktualizuj bazy
        /// </summary>
        private void UpgradeDb()
        {
            // The Settings table must exist before GetDbVersion reads it. On a fresh file this
            // creates it with DB_Version '0'. On an existing file the CREATE fails, the false
            // result is ignored and the stored version is left as it was.
            this.CreateSettingsTable();

            int NeededDB_Version = Program.DB_Version;
            // GetDbVersion returns -1 when the read fails. The loop then calls
            // UpgradeDbFromVersion(-1), which matches no case, so the version stays -1 and the
            // loop logs an error and stops.
            int actualDB_Version = this.GetDbVersion();

            // AddNewNarzedziaColumn turns one OleDb error code into success and reports any other
            // failure as false. That false is ignored here, so these two calls never stop the
            // upgrade and they run again on every open.
            AddNewNarzedziaColumn("NAZ_EmailDate", maxLength);
            AddNewNarzedziaColumn("NAZ_DeviceIsHidden", maxLength); // poprzednie 2 to update do DbVersion = 3 AND DbVersion = 4 - teraz działają ale nie mają historii

            // wykonaj update wszystkich wersji po kolei
            while (actualDB_Version < NeededDB_Version)
            {
                // Each pass runs exactly one step, and the step writes the next version number
                // into Settings only when its checked column additions succeed. Example: a stored
                // 5 and a required 10 give five passes, 5 to 6 through 9 to 10, if every step
                // succeeds.
                this.UpgradeDbFromVersion(actualDB_Version);

                // sprawdz czy zmieniła się baza na wyższą
                if (actualDB_Version == this.GetDbVersion())
                {
                    // A step that leaves the stored version unchanged would make the loop spin
                    // forever, so an unchanged version ends the upgrade here. Later steps are not
                    // tried on this open, and the failed step runs again on the next one.
                    Logger.LogError("DoDbUpgrade() in KatalogFirmy.cs failed on version " + actualDB_Version.ToString() + "\n");
                    break;
                }
                else
                {
                    Logger.LogInfo("DB has beed upgraded to version " + this.GetDbVersion().ToString() + "\n");
                    // Re-reading the version rather than incrementing it keeps the loop in step
                    // with whatever the step actually wrote.
                    actualDB_Version = this.GetDbVersion();
                }
            }
        }

        /// <summary>
        /// True when the whole Pomiary table in N00.mdb can be read. getN00Table returns null for
        /// any failure, including a missing file or table.
        /// </summary>
        private bool N00TablesAreExist()
        {
            DataTable tab = this.getN00Table();
            return (tab != null);
        }

        /// <summary>
        /// Sprawdza w jakiej wersji jest baza danych i wykonuje odpowiednie skrypty sql
        /// </summary>
        /// <param name="DbVersion"></param>
        private void UpgradeDbFromVersion(int DbVersion)
        {
            // Maps the stored version to the step that raises it by one: version 0 runs
            // DoFirstUpdate to reach 1, and version 9 runs DoTenthUpdate to reach 10. Any other
            // value, including -1 from a failed read or a version above 9, does nothing, and
            // UpgradeDb detects this as an unchanged version.
            switch (DbVersion)
            {
                case 0:
                    DoFirstUpdate();
                    break;
                case 1:
                    DoSecondUpdate();
                    break;
                case 2:
                    DoThirdUpdate();
                    break;
                case 3:
                    DoFourthUpdate();
                    break;
                case 4:
                    DoFifthUpdate();
                    break;
                case 5:
                    DoSixthUpdate();
                    break;
                case 6:
                    DoSeventhUpdate();
                    break;
                case 7:
                    DoEighthUpdate();
                    break;
                case 8:
                    DoNinthUpdate();
                    break;
                case 9:
                    DoTenthUpdate();
                    break;
                default:
                    break;
            }


        }

        private void DoSecondUpdate()
        {
            // Loading Pomiary serves here only as a check that N00.mdb is usable. When the result
            // is null the step neither adds columns nor raises the version, so UpgradeDb stops at
            // version 1.
            DataTable n00Table = this.getN00Table();
            if (n00Table != null)
            {
                // Each checked addition that returns false ends the step before UpdateDbVersion,
                // leaving version 1 so that the step runs again, from the first ALTER, on the next
                // open. The unchecked additions in between do not affect whether the version is
                // raised.
                if (!this.AddNewColumn("POM_MW_FlashTest", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_GW_FlashTest", maxLength);
                if (!this.AddNewColumn("POM_MW_ClampCurrentTest", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_GW_ClampCurrentTest", maxLength);
                if (!this.AddNewColumn("POM_MW_EarthBondTest1", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_GW_EarthBondTest1", maxLength);
                if (!this.AddNewColumn("POM_MW_RCDt", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_InsulationTestProbe", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_GW_InsulationTestProbe", maxLength);
                if (!this.AddNewColumn("POM_MW_SubLeakageTestProbe", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_GW_SubLeakageTestProbe", maxLength);
                if (!this.AddNewColumn("POM_TF_IecCordTest", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_WO_SIBZ_1", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_WO_SPWOGBZ_1", maxLength);
                if (!this.AddNewColumn("POM_Purpose", maxLength))
                {
                    return;
                }
                this.AddNewColumn("POM_OrderNo", maxLength);
                // Reached only when N00 was readable and all nine checked additions returned true;
                // each addition went to both N00.mdb and N00History.mdb.
                this.UpdateDbVersion("2");
            }
        }
        private void DoThirdUpdate()
        {
            // Adds the same NAZ_EmailDate column that UpgradeDb already attempts before its loop.
            // The return value is not checked, so version 3 is recorded whatever the result.
            AddNewNarzedziaColumn("NAZ_EmailDate", maxLength);
            this.UpdateDbVersion("3");
        }
        private void DoFourthUpdate()
        {
            // As in the previous step, version 4 is recorded without checking the result of the
            // addition.
            AddNewNarzedziaColumn("NAZ_DeviceIsHidden", maxLength);
            this.UpdateDbVersion("4");
        }
        private void DoFifthUpdate()
        {
            // N00 must be readable; otherwise no column is added and the version stays at 4.
            DataTable n00Table = this.getN00Table();

            if (n00Table != null)
            {
                // The column is added to Pomiary in both measurement files. A false result leaves
                // the version at 4 so that the step is retried on the next open.
                if (!this.AddNewColumn("POM_RodzajPomiaru", maxLength)) // nowa kolumna opisująca czym było wykonywane badanie
                {
                    return;
                }
                this.UpdateDbVersion("5");
            }
        }
        private void DoSixthUpdate()
        {
            // update tablicy wydzialy
            using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
            {
                // This connection serves only the ALTER on Wydzialy. RemoveDefaultDepartment opens
                // its own connections to the same file while this one is still open.
                conn.Open();
                // WYD_DepartmentID goes on Wydzialy in Struktura.mdb rather than on Pomiary, so
                // the four-argument overload is called with an explicit table and connection.
                if (!this.AddNewColumn("WYD_DepartmentID", maxLength, "Wydzialy", conn))
                {
                    return;
                }
                if (!this.RemoveDefaultDepartment())
                {
                    return;
                }
                // Version 6 is written only when both the column addition and the department
                // cleanup report success.
                this.UpdateDbVersion("6");
            }
        }
        /// <summary>
        /// Returns true when the blank-name deletion and the device reassignment both succeed, or
        /// when the departments could not be read at all, since GetAllDepartments returns null only
        /// after an exception. Because of the &amp;&amp;, renumberExistsDepartments is skipped when
        /// the deletion reports false.
        /// </summary>
        private bool RemoveDefaultDepartment()
        {
            bool result = false;

            DataTable departmentsTable = this.GetAllDepartments();
            if (departmentsTable != null)
            {
                result = this.removeDefaultDepartment(departmentsTable) && this.renumberExistsDepartments();
            }
            else//sytuacja gdy nie ma wydziałów
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Deletes every department whose WYD_Nazwa is empty or whitespace, in one DELETE ... IN
        /// (...) inside a transaction. Example: rows with keys 3 (blank), 5 ('Office') and 7
        /// (spaces only) give the list '3,7'. With no blank names it returns true without opening
        /// the database. Otherwise it returns true only if at least one row was deleted, and false
        /// on any exception after the rollback attempt.
        /// </summary>
        private bool removeDefaultDepartment(DataTable departments)
        {
            bool result = false;
            string idToRemoveStr = String.Empty;
            OleDbTransaction trans = null;
            foreach (DataRow dr in departments.Rows)
            {
                // Trim makes a name of only spaces count as blank. A DBNull name also ends up
                // blank, because its ToString is empty.
                if (String.IsNullOrEmpty(dr["WYD_Nazwa"].ToString().Trim()))
                {
                    if (idToRemoveStr.Length != 0)
                    {
                        idToRemoveStr += ',';
                    }
                    // The keys come from the table's integer key column, so joining their text
                    // with commas yields a plain numeric list for the IN clause.
                    idToRemoveStr += dr["WYDk_1_ID"].ToString();
                }
            }

            try
            {
                if (idToRemoveStr.Length == 0)
                {
                    result = true;

                }
                else
                {
                    using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                    {
                        conn.Open();
                        // The transaction is kept in the outer variable so that the catch block
                        // can roll it back if the DELETE or Commit throws.
                        trans = conn.BeginTransaction();
                        using (var command = new OleDbCommand("DELETE FROM `Wydzialy` WHERE `WYDk_1_ID` IN (" + idToRemoveStr + ")", conn, trans))
                        {
                            int retCode = command.ExecuteNonQuery();
                            trans.Commit();

                            // ExecuteNonQuery gives the number of deleted rows, and zero is
                            // reported as failure even though the commit succeeded.
                            if (retCode > 0)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("removeDefaultDepartment failed");
                Logger.LogError(ex);
                RollbackAfterError(trans);
            }
            return result;
        }
        /// <summary>
        /// The transaction is null when the connection never opened, and a failed rollback, for
        /// example on the connection already disposed, is only logged.
        /// </summary>
        private static void RollbackAfterError(OleDbTransaction trans)
        {
            try
            {
                if (trans != null)
                {
                    trans.Rollback();
                }
            }
            catch (Exception rollbackEx)
            {
                Logger.LogError(rollbackEx);
            }
        }
        /// <summary>
        /// Runs after the blank departments are gone. It reads the remaining department keys and
        /// sets WYD_ID to -1 on every device whose department no longer exists, or on all devices
        /// when no department remains. Example: with departments 2 and 5 left, devices with WYD_ID
        /// 3 or 7 get -1 while those with 2 or 5 keep theirs. Returns true after a successful
        /// commit and false after any exception.
        /// </summary>
        private bool renumberExistsDepartments()
        {
            bool result = false;

            string existsDepartmentIdsStr = String.Empty;
            // This second read sees the table after the DELETE. GetAllDepartments returns null on
            // failure, and the foreach sits outside the try block, so that case reaches the caller
            // as an exception.
            DataTable departmentsTable = this.GetAllDepartments();

            foreach (DataRow dr in departmentsTable.Rows)
            {
                if (existsDepartmentIdsStr.Length != 0)
                {
                    existsDepartmentIdsStr += ',';
                }
                existsDepartmentIdsStr += dr["WYDk_1_ID"].ToString();
            }

            OleDbTransaction trans = null;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    trans = conn.BeginTransaction();
                    if (existsDepartmentIdsStr.Length == 0)
                    {
                        // With no departments left, every device is moved to -1, the key that
                        // EditDepartment and DeleteDepartment refuse to change.
                        using (var command = new OleDbCommand("UPDATE `Narzedzia` SET `WYD_ID`='-1'", conn, trans))
                        {
                            command.ExecuteNonQuery();
                            trans.Commit();
                            result = true;
                        }
                    }
                    else
                    {
                        // The NOT IN list is the same comma-joined form as in
                        // removeDefaultDepartment, built from the keys that survived the deletion.
                        using (var command = new OleDbCommand("UPDATE `Narzedzia` SET `WYD_ID`='-1' WHERE `WYD_ID` NOT IN (" + existsDepartmentIdsStr + ")", conn, trans))
                        {
                            command.ExecuteNonQuery();
                            trans.Commit();
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("renumberExistsDepartments failed");
                Logger.LogError(ex);
                RollbackAfterError(trans);
            }
            return result;
        }

        /// <summary>
        /// Adds a TEXT column to the Pomiary table in both N00.mdb and N00History.mdb so that the
        /// current and history files keep the same columns. Both connections are opened first. The
        /// history file is altered only when the N00 change returned true, and the method returns
        /// the result of the last ALTER attempted.
        /// </summary>
        private bool AddNewColumn(string columnName, string textLength)
        {
            using (System.Data.OleDb.OleDbConnection N00conn = new System.Data.OleDb.OleDbConnection(this.GetN00ConnectionString()))
            {
                N00conn.Open();
                using (System.Data.OleDb.OleDbConnection N00HistoryConn = new System.Data.OleDb.OleDbConnection(GetN00HistoryConnectionString()))
                {
                    N00HistoryConn.Open();
                    if (!this.AddNewColumn(columnName, textLength, "Pomiary", N00conn))
                    {
                        return false;
                    }
                    return this.AddNewColumn(columnName, textLength, "Pomiary", N00HistoryConn);
                }
            }
        }
        /// <summary>
        /// Version 7 needs N00 to be readable and POM_MedimCode to be added to both measurement
        /// files.
        /// </summary>
        private void DoSeventhUpdate()
        {
            DataTable n00Table = this.getN00Table();
            if (n00Table != null)
            {
                if (!this.AddNewColumn("POM_MedimCode", maxLength))
                {
                    return;
                }
                this.UpdateDbVersion("7");
            }
        }

        private void DoEighthUpdate()
        {
            DataTable n00Table = this.getN00Table();
            if (n00Table != null)
            {

                // Twenty-seven measurement columns are added in order, each to both N00.mdb and
                // N00History.mdb. The first false ends the step with the version left at 7, and
                // the next open starts again from POM_MW_RLN.
                if (!this.AddNewColumn("POM_MW_RLN", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_RSL_INOM", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_RISO_UNOM", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IT", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IT", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_VA", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IDELTASONEL", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IDELTASONEL", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_TESTTYPE", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_TF_LNSWAP", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_TF_NOPEN", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_RISO500", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_RISO500", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_RISO1000", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_RISO1000", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IPESPAWARKI1", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IPESPAWARKI1", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IPESPAWARKI2", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IPESPAWARKI2", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IPESPAWARKI3", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IPESPAWARKI3", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_IPE", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_IPE", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_VAC", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_VAC", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_VDC", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_VDC", maxLength))
                {
                    return;
                }
                this.UpdateDbVersion("8");
            }

        }

        /// <summary>
        /// NAZ_BarCode goes on Narzedzia in Struktura.mdb, so unlike the other column steps this
        /// one does not load N00. ReadDeviceInfo, UpdateDevice, GetMaxBarcode and the barcode
        /// lookups read this column.
        /// </summary>
        private void DoNinthUpdate()
        {
            if (!AddNewNarzedziaColumn("NAZ_BarCode", maxLength))
            {
                return;
            }
            this.UpdateDbVersion("9");
        }

        /// <summary>
        /// Adds four more measurement columns to both files; any false result leaves version 9.
        /// </summary>
        private void DoTenthUpdate()
        {
            DataTable n00Table = getN00Table();
            if (n00Table != null)
            {
                if (!this.AddNewColumn("POM_MW_UP", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_UP", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_MW_UR", maxLength))
                {
                    return;
                }
                if (!this.AddNewColumn("POM_GW_UR", maxLength))
                {
                    return;
                }
                this.UpdateDbVersion("10");
            }
        }
        /// <summary>
        /// Runs ALTER TABLE ... ADD name TEXT(length) on the given table through the given
        /// connection, opening the connection first if it is not open. The table and column names
        /// are inserted verbatim into the SQL, so they must be plain identifiers. Returns true on
        /// success and for one OleDb error code, and false for every other OleDbException;
        /// exceptions of other types are not caught here.
        /// </summary>
        private bool AddNewColumn(string columnName, string textLength, string table, OleDbConnection conn)
        {
            OleDbCommand cmd;
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                cmd = new OleDbCommand("ALTER TABLE `" + table + "` ADD `" + columnName + "` TEXT(" + textLength + ")", conn);
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (OleDbException exc)
            {
                // This code is logged as an error and reported as false, so the caller's upgrade
                // step stops without raising the version.
                if (exc.ErrorCode == -2147217900)
                {
                    Logger.LogError("Probably user tries to check for new mails on new base. in such case everything is ok");
                    Logger.LogError(exc);
                    return false;
                }
                else
                {
                    // This code counts as success, so the caller carries on exactly as if the
                    // column had been added.
                    if (exc.ErrorCode == -2147217887)
                    {
                        return true;
                    }
                    else
                    {
                        AlterTableExceptionHandler(exc, columnName);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same ALTER as the four-argument AddNewColumn, but fixed to the Narzedzia table in
        /// Struktura.mdb and using its own short-lived connection. The same error code counts as
        /// success, while the code that the other overload logs separately falls through to the
        /// generic false result here.
        /// </summary>
        private bool AddNewNarzedziaColumn(string columnName, string textLength)
        {
            OleDbCommand cmd;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    using (cmd = new OleDbCommand("ALTER TABLE `Narzedzia` ADD `" + columnName + "` TEXT(" + textLength + ")", conn))
                    {
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (OleDbException exc)
            {
                if (exc.ErrorCode == -2147217887)
                {
                    return true;
                }
                else
                {
                    AlterTableExceptionHandler(exc, columnName);
                    return false;
                }
            }
        }
        private void AlterTableExceptionHandler(OleDbException e, string columnName)
        {
        }

        /// <summary>
        /// Wykonuje pierwszy update bazy danych Kat. Firmy. Mianowicie zamienia daty w bazach danych na system z RRRR-MM-DD
        /// </summary>        
        private void DoFirstUpdate()
        {
            // When N00 cannot be read, nothing is changed and the version stays 0. Otherwise
            // version 1 is written once every row has been visited, even when some rows could not
            // be converted or written, because convertRowDate and updateRowDate only log their own
            // failures.
            DataTable n00Table = this.getN00Table();
            if (n00Table != null)
            {
                foreach (DataRow row in n00Table.Rows)
                {
                    // A null result means the conversion threw, and such a row keeps its old text.
                    string str = this.convertRowDate(row);
                    if (str != null)
                    {
                        // Each row is written through its own new connection, so the number of
                        // open and close cycles equals the number of converted rows.
                        this.updateRowDate(row, str);
                    }
                }
                this.UpdateDbVersion("1");
            }
        }

        /// <summary>
        /// metoda aktualizuje pole POM_DataPomiaru2 w wierszu row na wartość date
        /// </summary>
        /// <param name="row"></param>
        /// <param name="date"></param>
        private void updateRowDate(DataRow row, string date)
        {
            try
            {
                // OleDb binds parameters by position, not by name, so @date must be added before
                // @id to match their order in the SQL.
                string sql = "UPDATE `Pomiary` SET `POM_DataPomiaru2`=@date WHERE `POMk_1_ID`=@id;";
                using (OleDbConnection conn = new OleDbConnection(this.GetN00ConnectionString()))
                {
                    conn.Open();
                    using (var cmd = new OleDbCommand(sql, conn))
                    {
                        cmd.Parameters.Add("@date", OleDbType.Char, 255);
                        cmd.Parameters["@date"].Value = date;
                        cmd.Parameters.Add("@id", OleDbType.Char, 255);
                        cmd.Parameters["@id"].Value = row["POMk_1_ID"].ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception SqlE)
            {
                Logger.LogInfo("Method UpdateDbVersion failed:");
                Logger.LogError(SqlE);
                Logger.BreakInDebugMode();
            }

        }

        /// <summary>
        /// metoda konwertuje pole POM_DataPomiaru2 w wierszu row na nowy string w nowym formacie daty
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private string convertRowDate(DataRow row)
        {
            try
            {
                // The format change itself is done by frmBadania.ChangeDataTimeFormatToLocal. Any
                // exception it throws is logged and turned into null for DoFirstUpdate.
                return frmBadania.ChangeDataTimeFormatToLocal(row["POM_DataPomiaru2"].ToString());
            }
            catch (Exception exception)
            {
                Logger.LogError(exception);
            }
            return null;
        }

        /// <summary>
        /// metoda zwraca tabelę Pomiary z bazy danych N00
        /// </summary>
        /// <returns></returns>
        private DataTable getN00Table()
        {
            try
            {
                // The whole table is loaded even when callers only test the result for null. A
                // missing N00.mdb or Pomiary table, or any other failure, yields null after
                // logging.
                using (OleDbConnection conn = new OleDbConnection(this.GetN00ConnectionString()))
                {
                    conn.Open();
                    DataTable dbSource = new DataTable();
                    string sql = "SELECT * FROM `Pomiary`;";
                    using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                    {
                        OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                        adapter.Fill(dbSource);
                    }
                    return dbSource;
                }
            }
            catch (Exception SqlE)
            {
                Logger.LogInfo("Method UpdateDbVersion failed:" + SqlE.ToString());
                Logger.LogError(SqlE);
                Logger.BreakInDebugMode();
                return null;
            }
        }

        /// <summary>
        /// Zwraca numer wersji bazy danych
        /// </summary>
        /// <returns></returns>
        private int GetDbVersion()
        {
            try
            {
                // ExecuteScalar gives null when the DB_Version row is missing, ToString then
                // throws, and the catch turns that into -1. A stored value that is not a number
                // parses to 0, which starts the upgrade chain again at DoFirstUpdate.
                string sql = "SELECT `Val` FROM `Settings` WHERE `Key`='DB_Version';";
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                    {
                        string version = cmd.ExecuteScalar().ToString();
                        int dbVersion;
                        int.TryParse(version, out dbVersion);
                        return dbVersion;
                    }
                }
            }
            catch (Exception SqlE)
            {
                Logger.LogInfo("Method UpdateDbVersion failed:");
                Logger.LogError(SqlE);
                Logger.BreakInDebugMode();
                return -1;
            }
        }

        /// <summary>
        /// metoda zmienia wersję bazy danych na version
        /// </summary>
        /// <param name="version"></param>
        private void UpdateDbVersion(string version)
        {
            try
            {
                // The version text, for example "7", goes into the Val column of the single
                // DB_Version row. A failure is only logged, and UpgradeDb then sees an unchanged
                // version.
                string sql = "UPDATE `Settings` SET `Val`=@DB_Version WHERE `Key`='DB_Version'";
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                    {
                        cmd.Parameters.Add("@DB_Version", OleDbType.Integer, 255);
                        cmd.Parameters["@DB_Version"].Value = version;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception SqlE)
            {
                Logger.LogInfo("Method UpdateDbVersion failed:");
                Logger.LogError(SqlE);
                Logger.BreakInDebugMode();
            }
        }

        private bool CreateSettingsTable()
        {
            try
            {
                // Key is the primary key, so Settings can never hold two DB_Version rows.
                string sql = "CREATE TABLE `Settings` ( `Key` TEXT(255) PRIMARY KEY," +
                                                        "`Val` TEXT(255));";
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                    {
                        cmd.ExecuteNonQuery();
                        // The default row is inserted only right after the table has been created,
                        // so an existing Settings table is never reset to version 0.
                        if (!this.SetSettingsTableDefValues())
                        {
                            return false;
                        }
                        return true;
                    }
                }
            }
            catch (OleDbException SqlE)
            {
                if (SqlE.ErrorCode != -2147217900)//"`Settings` item already exist". W tym przypadku wszystko ok bo baza wgrywana z archiwum i wszystko już tam jest.
                {
                    Logger.BreakInDebugMode();
                }
                // Both the expected code and any other OleDb error return false. UpgradeDb ignores
                // this value, so the difference only decides whether the debugger break runs;
                // exceptions of other types are not caught.
                return false;
            }
        }
        /// <summary>
        /// Seeds Settings with DB_Version '0', the starting point from which UpgradeDb runs every
        /// step. A failed insert is logged and gives false, and GetDbVersion then finds no row and
        /// returns -1.
        /// </summary>
        private bool SetSettingsTableDefValues()
        {
            try
            {
                string sql = "INSERT INTO `Settings` (`Key`, `Val`) VALUES ('DB_Version','0');";
                using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + this.dbPath + strStructureFilename))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(sql, conn))
                    {
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (OleDbException exception)
            {
                Logger.LogError(exception);
                return false;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// GetDepartmentName returns this text when no department row has the requested key. It is
        /// read from the language resources, section Other, key BezWydzialu.
        /// </summary>
        public string DefaultDepartmentName
        {
            get
            {
                return Program.Lang.ReadString("Other", "BezWydzialu", "!!!");
            }
        }

        /// <summary>
        /// zwraca scieżkę do bazy
        /// </summary>
        internal string DbPath
        {
            // Same value as GetDbDirectory: the catalog folder, ending with a backslash.
            get
            {
                return this.dbPath;
            }
        }

        #endregion

        #region Methods - Public
        /// <summary>
        /// All three builders append a file name to dbPath, which ends with a backslash, so each
        /// result names a full Jet data source path.
        /// </summary>
        internal string GetStrukturaConnectionString()
        {
            return CommonConnectionString + this.dbPath + strStructureFilename;
        }

        internal string GetN00ConnectionString()
        {
            return CommonConnectionString + this.dbPath + strN00Filename;
        }

        internal string GetN00HistoryConnectionString()
        {
            return CommonConnectionString + this.dbPath + strN00HistoryFilename;
        }

        /// <summary>
        /// Wywoływana, gdy chcemy otworzyć istniejący katalog firmy.
        /// Sprawdza, czy istnieje katalog i plik Struktura.mdb, 
        /// jeśli któregoś z nich nie znalazł zwraca false
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <returns></returns>
        public static bool TryOpenKatalogFirmy(string CompanyID)
        {
            // PathToDatabase and CompanyID are joined without a separator, so PathToDatabase has
            // to end with one for these checks to find the folder; the constructor builds dbPath
            // the same way.
            if (!Directory.Exists(Program.Settings.PathToDatabase + CompanyID)) return false;
            if (!File.Exists(Program.Settings.PathToDatabase + CompanyID + "\\Struktura.mdb")) return false;
            return true;
        }

        /// <summary>
        /// Deletes the folder path + CompanyID together with all its files, returning false if the
        /// folder does not exist or the deletion throws. When a company database is loaded, a full
        /// garbage collection waits for pending finalizers first, so that objects no longer
        /// referenced are finalized before the .mdb files are removed.
        /// </summary>
        public static bool TryToDeleteCompanyCatalog(string path, string CompanyID)
        {
            if (!Directory.Exists(path + CompanyID))
            {
                return false;
            }
            try
            {
                if (Program.CompanyDatabase != null)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                Directory.Delete(path + CompanyID, true);
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
            return true;
        }

        /// <summary>
        /// static bool TryCreateKatalogFirmy(string directory)
        /// metoda tworzy pliki bazy danych w podanym katalogu.
        /// Jeżeli wszystko przebiegnie pomyślnie zwraca true.
        /// </summary>
        /// <param name="directory">scieżka do katalogu</param>
        /// <returns></returns>
        public static bool TryCreateKatalogFirmy(string directory)
        {
            #region Directory.CreateDirectory

            // Builds a new catalog in three stages: create the folder and set its attributes, copy
            // the template Data\empty.mdb from the executable's folder as Struktura.mdb, then
            // create the Wydzialy and Narzedzia tables in it. The first two stages return false on
            // any exception. Failures while creating the tables are not caught and reach the
            // caller.
            try
            {
                Directory.CreateDirectory(directory);

                ApplicationDataAndAccesInSystem.SetDirectoryAttributes(directory);
            }
            catch
            {
                return false;
            }
            #endregion

            #region Struktura.mdb
            try
            {
                // database pattern
                string struktura = Path.GetDirectoryName(Application.ExecutablePath) + "\\Data\\empty.mdb";
                string destDBfile = directory + "\\Struktura.mdb";
                // The copy overwrites any Struktura.mdb already in the target folder.
                File.Copy(struktura, destDBfile, true);

                ApplicationDataAndAccesInSystem.SetFileAttributes(destDBfile);
            }
            catch
            {
                return false;
            }
            #endregion

            // Neither Settings nor the measurement files are created here. The constructor adds
            // them on the first open, and UpgradeDb then starts from version 0, including the step
            // that adds NAZ_BarCode.
            using (OleDbConnection conn = new OleDbConnection(CommonConnectionString + directory + "\\" + strStructureFilename))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(queryCreateTabelaWydzialy, conn))
                {
                    cmd.ExecuteNonQuery();
                    // The command is reused, and only CommandText changes between the two CREATE
                    // TABLE statements.
                    cmd.CommandText = queryCreateTabelaNarzedzia;
                    cmd.ExecuteNonQuery();
                }
            }
            return true;
        }

        #region CompanyDatabase

        /// <summary>
        /// Konstruktor klasy.
        /// Jeżeli ścieżka nie istnieje, lub program nie wykrył bazy 
        /// Danych, to zwraca opened = false
        /// Opened jest ustawiana na true dopiero po sprawdzeniu
        /// czy pliki bazy danych istnieją.
        /// </summary>
        /// <param name="path">ścieżka do wiersza klikniętego w tabeli</param>
        /// <param name="opened">informacja czy baza została otwarta, czy też nie</param>
        public CompanyDatabase(string path, out bool opened)
        {
            // dbPath always gets a trailing backslash, which the connection-string builders and
            // the file checks depend on.
            opened = false;

            dbPath = Program.Settings.PathToDatabase + path + "\\";
            // Without Struktura.mdb nothing is created or upgraded, and opened stays false.
            if (!File.Exists(dbPath + strStructureFilename))
            {
                opened = false;
            }
            else
            {
                try
                {
                    // GetDbDirectory returns dbPath itself, so this assignment keeps the same
                    // value.
                    dbPath = GetDbDirectory();
                    // If either measurement file is missing, Measurements.TryCreateDbNormy is
                    // given this folder before the upgrade runs, since several upgrade steps alter
                    // the Pomiary tables in both files.
                    if (!File.Exists(dbPath + strN00Filename) || !File.Exists(dbPath + strN00HistoryFilename))
                    {
                        Measurements.TryCreateDbNormy(dbPath);
                    }
                    // Runs on every open; on an up-to-date catalog it repeats the two Narzedzia
                    // column attempts and reads the version. Any exception from here or from the
                    // lines above is logged and leaves opened false.
                    this.UpgradeDb();

                    opened = true;
                }
                catch (Exception E)
                {
                    Logger.LogError(E);
                }
            }
        }
        #endregion

        /// <summary>
        /// metoda public, zwraca katalog z bazą
        /// </summary>
        /// <returns></returns>
        public string GetDbDirectory()
        {
            return this.dbPath;
        }


        /// <summary>
        /// Zwraca DataTable zawierający wydziały filtorwane po kluczu "filter"
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDepartmentsTable(string filter, bool OnlyActive)
        {
            // Keeps the default ordering by department key.
            return this.GetDepartmentsTable(filter, OnlyActive, false);
        }

        /// <summary>
        /// Zwraca DataTable zawierający wydziały filtorwane po kluczu "filter"
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetDepartmentsTable(string filter, bool OnlyActive, bool sortAlphabetically)
        {
            // Starts from SELECT * FROM Wydzialy. OnlyActive adds NOT (WYD_Enable=0), and any
            // filter other than "*" adds a LIKE test on seven text columns, joined with AND or
            // WHERE depending on whether the first clause is present. Example: filter "war" with
            // OnlyActive true gives the enabled test, then AND, then the seven LIKE tests each
            // with %war%, ordered by key. Returns null after logging on any error.
            DataTable table;
            try
            {
                // Only the exact string "*" turns filtering off. An empty filter still adds the
                // LIKE tests with "%%", which match any non-null value.
                bool showAll = string.Equals(filter, "*");
                string query = "SELECT * FROM `Wydzialy`";

                if (OnlyActive)
                {
                    query += "WHERE NOT (`WYD_Enable`=0) ";
                }
                if (!showAll)
                {
                    if (OnlyActive)
                    {
                        query += " AND ";
                    }
                    else if (!OnlyActive)
                    {
                        query += " WHERE ";
                    }
                    query += " (`WYD_Nazwa` LIKE @filter0 OR " +
                            "`WYD_Miasto` LIKE @filter1 OR " +
                            "`WYD_Ulica` LIKE @filter2 OR " +
                            "`WYD_Kod` LIKE @filter3 OR " +
                            "`WYD_Telefon` LIKE @filter4 OR " +
                            "`WYD_DepartmentID` LIKE @filter5 OR " +
                            "`WYD_Email` LIKE @filter6)";
                }
                // sortAlphabetically switches the order from the department key to the department
                // name.
                if (!sortAlphabetically)
                {
                    query += " ORDER BY `WYDk_1_ID`";
                }
                else
                {
                    query += " ORDER BY `WYD_Nazwa`";
                }
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        if (!showAll)
                        {
                            // Seven entries with the same value are needed because OleDb binds by
                            // position and each of the seven placeholders takes its own parameter.
                            for (int i = 0; i < 7; i++)
                            {
                                cmd.Parameters.AddWithValue("@filter" + i, "%" + filter + "%");
                            }
                        }
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                        {
                            DataSet dataSet = new DataSet();
                            dataAdapter.Fill(dataSet, "Wydzialy");
                            table = dataSet.Tables["Wydzialy"];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                table = null;
            }
            return table;
        }

        /// <summary>
        /// Reads every department, enabled or not, with no filter; the version-6 cleanup uses it.
        /// Returns null after logging on any error.
        /// </summary>
        private DataTable GetAllDepartments()
        {
            try
            {
                string query = "SELECT * FROM `Wydzialy`";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                        {
                            DataSet dataSet = new DataSet();
                            dataAdapter.Fill(dataSet, "Wydzialy");
                            return dataSet.Tables["Wydzialy"];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return null;
            }
        }

        /// <summary>
        /// Pobiera z bazy danych wszystkie informacje odnośnie narzędzia o id: ID 
        /// </summary>
        /// <param name="ID">id narzędzia</param>
        /// <returns>id, nazwa, producent, typ, rodzaj, rokprodukcji, klasaBezpieczeństwa, powtarzalność, iloscBadan, NumerEwidencyjny, NumerSeryjny
        /// OdLizolowane, mocZnam, datakolejnegobadania, nadzorujacy, wydzial, norma, Uwagi lub null w przypadku nieznalezienia narzędzia</returns>
        public DeviceInfo GetNarzedzie(string ID)
        {
            // Returns a filled DeviceInfo when a row with this key exists, and null when none does
            // or when reading fails.
            DeviceInfo result = null;
            try
            {
                DataTable dataTable = GetDeviceInfo(ID);

                if (dataTable.Rows.Count > 0)
                {
                    result = new DeviceInfo();

                    ReadDeviceInfo(ID, result, dataTable);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return null;
            }
            return result;
        }

        public Boolean GetDeviceInfo(string ID, out DeviceInfo deviceInfo)
        {
            // deviceInfo is always a new object, even when false is returned, so callers must go
            // by the return value rather than by a null check.
            deviceInfo = new DeviceInfo();
            try
            {
                DataTable dataTable = GetDeviceInfo(ID);

                if (dataTable.Rows.Count > 0)
                {
                    ReadDeviceInfo(ID, deviceInfo, dataTable);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return false;
            }
        }

        /// <summary>
        /// Has no error handling of its own; GetNarzedzie and GetDeviceInfo catch its exceptions.
        /// The key is sent as a text parameter, and since NAZk_1_ID is the primary key the result
        /// holds at most one row.
        /// </summary>
        private DataTable GetDeviceInfo(string ID)
        {
            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM `Narzedzia` WHERE (`NAZk_1_ID`=@NAZk_1_ID)", conn))
                {
                    using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                    {
                        // The parameter is added after the adapter is created but before Fill,
                        // which is when the command actually runs.
                        cmd.Parameters.Add("@NAZk_1_ID", OleDbType.Char, 255);
                        cmd.Parameters["@NAZk_1_ID"].Value = ID;

                        DataTable result = new DataTable();
                        dataAdapter.Fill(result);
                        return result;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the raw scalar, the largest NAZk_1_ID in Narzedzia, or DBNull when the table is
        /// empty, so callers must convert it themselves.
        /// </summary>
        internal object GetLastAddedDeviceID()
        {
            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand("SELECT MAX(`NAZk_1_ID`) FROM `Narzedzia`", conn))
                {
                    object maxID = cmd.ExecuteScalar();

                    return maxID;
                }
            }
        }

        /// <summary>
        /// Copies the first row of the result into deviceInfo, taking the ID from the argument
        /// rather than from the row. Every listed column must exist, including NAZ_BarCode from
        /// version 9, or the row indexer throws.
        /// </summary>
        private static void ReadDeviceInfo(string ID, DeviceInfo deviceInfo, DataTable datatable)
        {
            deviceInfo.ID = ID;
            deviceInfo.ID_Wydzialu = datatable.Rows[0]["WYD_ID"].ToString();
            deviceInfo.nazwa = datatable.Rows[0]["NAZ_Nazwa"].ToString();
            deviceInfo.Producent = datatable.Rows[0]["NAZ_Producent"].ToString();
            deviceInfo.Typ = datatable.Rows[0]["NAZ_Typ"].ToString();
            deviceInfo.Rodzaj = datatable.Rows[0]["NAZ_Rodzaj"].ToString();
            deviceInfo.RokProdukcji = datatable.Rows[0]["NAZ_RokProdukcji"].ToString();
            deviceInfo.ProtectionClass = datatable.Rows[0]["NAZ_KlasaBezpieczenstwa"].ToString();
            deviceInfo.Cycle = datatable.Rows[0]["NAZ_Cykl"].ToString();
            deviceInfo.CzesciOdizolowane = datatable.Rows[0]["NAZ_CzesciOdizolowane"].ToString();
            deviceInfo.PradZnamionowy = datatable.Rows[0]["NAZ_PradZnam"].ToString();
            deviceInfo.NapiecieZnamionowe = datatable.Rows[0]["NAZ_NapZnam"].ToString();
            deviceInfo.MocZnamionowa = datatable.Rows[0]["NAZ_MocZnam"].ToString();
            deviceInfo.NumerEwidencyjny = datatable.Rows[0]["NAZ_NumerEwidencyjny"].ToString();
            deviceInfo.NumerSeryjny = datatable.Rows[0]["NAZ_NumerSeryjny"].ToString();

            int result = 0;
            // A null or non-numeric count leaves result at 0.
            Int32.TryParse(datatable.Rows[0]["NAZ_IloscBadan"].ToString(), out result);
            deviceInfo.MeasurementsCount = result;

            DateTime date = new DateTime();
            // If the stored date cannot be parsed, date keeps the default DateTime value and that
            // value's short date string is stored. The format follows the current culture.
            DateTime.TryParse(datatable.Rows[0]["NAZ_DataKolejnegoBadania"].ToString(), out date);
            deviceInfo.DataKolejnegoBadania = date.ToShortDateString();
            deviceInfo.Norma = datatable.Rows[0]["NAZ_KtoraNorma"].ToString();
            deviceInfo.Nadzorujacy = datatable.Rows[0]["NAZ_Nadzorujacy"].ToString();
            deviceInfo.Uwagi = datatable.Rows[0]["NAZ_Uwagi"].ToString();
            deviceInfo.EmailDate = datatable.Rows[0]["NAZ_EmailDate"].ToString();
            deviceInfo.DeviceIsHidden = datatable.Rows[0]["NAZ_DeviceIsHidden"].ToString();
            deviceInfo.BarCode = datatable.Rows[0]["NAZ_BarCode"].ToString();
        }

        /// <summary>
        /// Compares the argument with NAZ_NumerSeryjny through the shared connection, so
        /// InitDeviceIDConnection must have been called first. Returns the first matching key, or
        /// -1 when nothing matches, when the value is not an integer or when the query throws.
        /// </summary>
        public int GetDeviceID(string EvidenceNumber)
        {
            string query = "SELECT `NAZk_1_ID` FROM `Narzedzia` WHERE `NAZ_NumerSeryjny`=@NAZ_NumerSeryjny";

            try
            {
                using (OleDbCommand cmd = new OleDbCommand(query, this._deviceIdConnection))
                {
                    cmd.Parameters.Add("@NAZ_NumerSeryjny", OleDbType.Char, 255);
                    // A null argument is sent as an empty string, so it matches devices whose
                    // NAZ_NumerSeryjny is empty.
                    cmd.Parameters["@NAZ_NumerSeryjny"].Value = EvidenceNumber ?? string.Empty;

                    object id = cmd.ExecuteScalar();

                    // ExecuteScalar gives null when no row matches. With several matching rows,
                    // only the first row's key is used.
                    if (id == null)
                    {
                        return -1;
                    }
                    string r = id.ToString();
                    int returnValue;
                    if (int.TryParse(r, out returnValue))
                    {
                        return returnValue;
                    }
                    return -1;
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return -1;
            }
        }


        /// <summary>
        /// Opens the connection shared by the GetDeviceID overloads. Call it before a series of
        /// lookups and CloseDeviceIdConnection after them. A failure is only logged, and the
        /// lookups then return -1.
        /// </summary>
        public void InitDeviceIDConnection()
        {
            try
            {
                _deviceIdConnection = new OleDbConnection(GetStrukturaConnectionString());
                _deviceIdConnection.Open();
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
        }

        public void CloseDeviceIdConnection()
        {
            // Closing leaves the object in the field, so a later InitDeviceIDConnection replaces
            // it with a new connection.
            if (_deviceIdConnection != null && _deviceIdConnection.State == ConnectionState.Open)
            {
                _deviceIdConnection.Close();
            }
        }

        /// <summary>
        /// Example: serial " S12 " with barcode "0042" searches NAZ_NumerSeryjny = "S12" in other
        /// program types, but NAZ_BarCode = "0042" under PatExpertDoubleInspection. Values are
        /// trimmed before use, and when both are blank the method returns -1 without a query.
        /// </summary>
        public int GetDeviceID(string EvidenceNumber, string BarCode)
        {
            // gdy pat jest DOUBLE to szukamy najpierw pod numerem seryjnym, 
            // gdy jest SINGLE podwójną ewidencje to najpierw szukamy po BarCode
            string query = string.Empty;
            string value = string.Empty;

            if (Program.ProgramType != About.About.Programs.PatExpertDoubleInspection)
            {
                // Neither argument may be null: Trim is called here, before the try block, so a
                // null throws to the caller instead of giving -1.
                if (!string.IsNullOrEmpty(EvidenceNumber.Trim()))
                {
                    query = "SELECT `NAZk_1_ID` FROM `Narzedzia` WHERE `NAZ_NumerSeryjny`=@value";
                    value = EvidenceNumber.Trim();
                }
                else if (!string.IsNullOrEmpty(BarCode.Trim()))
                {
                    query = "SELECT `NAZk_1_ID` FROM `Narzedzia` WHERE `NAZ_BarCode`=@value";
                    value = BarCode.Trim();
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(BarCode.Trim()))
                {
                    query = "SELECT `NAZk_1_ID` FROM `Narzedzia` WHERE `NAZ_BarCode`=@value";
                    value = BarCode.Trim();
                }
                else if (!string.IsNullOrEmpty(EvidenceNumber.Trim()))
                {
                    query = "SELECT `NAZk_1_ID` FROM `Narzedzia` WHERE `NAZ_NumerSeryjny`=@value";
                    value = EvidenceNumber.Trim();
                }
                else
                {
                    return -1;
                }
            }

            try
            {
                // Uses the shared connection, with the same -1 results as the single-argument
                // overload.
                using (OleDbCommand cmd = new OleDbCommand(query, this._deviceIdConnection))
                {
                    cmd.Parameters.Add("@value", OleDbType.Char, 255);
                    cmd.Parameters["@value"].Value = value;

                    object id = cmd.ExecuteScalar();

                    if (id == null)
                    {
                        return -1;
                    }
                    string r = id.ToString();
                    int returnValue;

                    if (int.TryParse(r, out returnValue))
                    {
                        return returnValue;
                    }
                    return -1;
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return -1;
            }
        }
        /// <summary>
        /// Returns the text "true" whenever GetDeviceID gives -1, which also covers blank keys and
        /// lookup errors, and "false" when a matching key is found.
        /// </summary>
        public string DeviceIsNotInDb(string EvidenceNumber, string barcode)
        {
            int Value;

            Value = GetDeviceID(EvidenceNumber, barcode);
            if (Value == -1)
                return "true";
            return "false";
        }

        /// <summary>
        /// Returns null when no department has the key or the read fails. The last value passed to
        /// Department is the WYD_DepartmentID column.
        /// </summary>
        public Department GetDepartment(string WYDk_1_ID)
        {
            Department result = null;

            string Name, City, Street, PostCode, PhoneNo, Email, DepartmentID;
            string departmentExtraInfo = String.Empty;
            bool Enabled = false;

            if (GetDepartmentInfo(WYDk_1_ID, out Name, out City, out Street, out PostCode, out PhoneNo, out Email, out Enabled, out departmentExtraInfo))
            {
                result = new Department(Name, WYDk_1_ID, City, Street, PostCode, PhoneNo, Email, Enabled, departmentExtraInfo);
            }

            return result;
        }

        /// <summary>
        /// All out values start empty, so callers see blanks on a miss. Enabled is true only when
        /// the column's text is exactly "True", so a null WYD_Enable, whose text is empty, counts
        /// as disabled.
        /// </summary>
        private bool GetDepartmentInfo(string WYDk_1_ID, out string Name, out string City, out string Street, out string PostCode, out string PhoneNo, out string Email, out bool Enabled, out string DepartmentID)
        {
            Name = "";
            City = "";
            Street = "";
            PostCode = "";
            PhoneNo = "";
            Email = "";
            DepartmentID = "";
            Enabled = false;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM `Wydzialy` WHERE (`WYDk_1_ID`=@WYDk_1_ID)", conn))
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                        {
                            cmd.Parameters.Add("WYDk_1_ID", OleDbType.Char, 255);
                            cmd.Parameters["WYDk_1_ID"].Value = WYDk_1_ID;
                            DataTable result = new DataTable();
                            dataAdapter.Fill(result);
                            if (result.Rows.Count <= 0)
                            {
                                return false;
                            }
                            Name = result.Rows[0]["WYD_Nazwa"].ToString();
                            City = result.Rows[0]["WYD_Miasto"].ToString();
                            Street = result.Rows[0]["WYD_Ulica"].ToString();
                            PostCode = result.Rows[0]["WYD_Kod"].ToString();
                            PhoneNo = result.Rows[0]["WYD_Telefon"].ToString();
                            Email = result.Rows[0]["WYD_Email"].ToString();
                            Enabled = (result.Rows[0]["WYD_Enable"].ToString() == "True");
                            DepartmentID = result.Rows[0]["WYD_DepartmentID"].ToString();
                            return true;
                        }
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }

        /// <summary>
        /// Gives the name of the matching row, DefaultDepartmentName when no row matches and
        /// ExecuteScalar returns null, or an empty string after an exception. A row with a null
        /// name also gives an empty string, since DBNull converts to empty text.
        /// </summary>
        public string GetDepartmentName(string WYDk_1_ID)
        {
            string result = this.DefaultDepartmentName;

            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand("SELECT `WYD_Nazwa` FROM `Wydzialy` WHERE (`WYDk_1_ID`=@WYDk_1_ID)", conn))
                    {
                        cmd.Parameters.Add("WYDk_1_ID", OleDbType.Char, 255);
                        cmd.Parameters["WYDk_1_ID"].Value = WYDk_1_ID;
                        object dbResult = cmd.ExecuteScalar();
                        if (dbResult != null)
                        {
                            result = dbResult.ToString();
                        }
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return string.Empty;
            }
            return result;
        }
        #region AddDepartment
        /// <summary>
        /// Inserts one department and returns true when a row was inserted, false when none was or
        /// on any error. The Add calls follow the SQL column order, because OleDb binds by
        /// position; that order differs from the order of the method's arguments.
        /// </summary>
        public bool AddDepartment(string nazwa, string DepartmentID, string miasto, string kod, string ulica, string telefon, string email, bool enable)
        {
            try
            {
                string query = "INSERT INTO `Wydzialy` (`WYD_Enable`,`WYD_Nazwa`,`WYD_Miasto`,`WYD_Ulica`,`WYD_Kod`,`WYD_Telefon`,`WYD_Email`,`WYD_DepartmentID`) " +
                               "VALUES (@WYD_Enable,@WYD_Nazwa,@WYD_Miasto,@WYD_Ulica,@WYD_Kod,@WYD_Telefon,@WYD_Email,@WYD_DepartmentID)";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();

                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("@WYD_Enable", OleDbType.Boolean);
                        cmd.Parameters["@WYD_Enable"].Value = enable;

                        cmd.Parameters.Add("@WYD_Nazwa", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Nazwa"].Value = nazwa;

                        cmd.Parameters.Add("@WYD_Miasto", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Miasto"].Value = miasto;

                        cmd.Parameters.Add("@WYD_Ulica", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Ulica"].Value = ulica;

                        cmd.Parameters.Add("@WYD_Kod", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Kod"].Value = kod;

                        cmd.Parameters.Add("@WYD_Telefon", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Telefon"].Value = telefon;

                        cmd.Parameters.Add("@WYD_Email", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_Email"].Value = email;

                        cmd.Parameters.Add("@WYD_DepartmentID", OleDbType.Char, 255);
                        cmd.Parameters["@WYD_DepartmentID"].Value = DepartmentID;

                        int retCode = cmd.ExecuteNonQuery();

                        return (retCode > 0);
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }
        #endregion
        public bool EditDepartment(string WYDk_1_ID, string Nazwa, string DepartmentID, string Miasto, string Ulica, string Kod, string Telefon, string Email)
        {
            if (WYDk_1_ID == "-1")
            {
                // nie można edytować domyślnego wydziału
                return false;
            }

            try
            {
                // WYD_Enable is not touched here; ActivateDepartment changes it. The method
                // returns true whenever the statement runs, even when no row has the key.
                string query = "UPDATE `Wydzialy` SET " +
                        " `WYD_Nazwa` = @WYD_Nazwa,`WYD_DepartmentID`=@WYD_DepartmentID, `WYD_Miasto`= @WYD_Miasto,`WYD_Ulica`= @WYD_Ulica,`WYD_Kod`= @WYD_Kod,`WYD_Telefon`= @WYD_Telefon,`WYD_Email`= @WYD_Email " +
                        "WHERE `WYDk_1_ID`=@WYDk_1_ID";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        // Parameter names play no part in binding. OleDb uses the order of the Add
                        // calls, which here follows the SET list and then the WHERE key.
                        cmd.Parameters.Add("NAZ_Nazwa", OleDbType.Char, 255);
                        cmd.Parameters["NAZ_Nazwa"].Value = Nazwa;

                        cmd.Parameters.Add("WYD_DepartmentID", OleDbType.Char, 255);
                        cmd.Parameters["WYD_DepartmentID"].Value = DepartmentID;

                        cmd.Parameters.Add("WYD_Miasto", OleDbType.Char, 255);
                        cmd.Parameters["WYD_Miasto"].Value = Miasto;

                        cmd.Parameters.Add("WYD_Ulica", OleDbType.Char, 255);
                        cmd.Parameters["WYD_Ulica"].Value = Ulica;

                        cmd.Parameters.Add("WYD_Kod", OleDbType.Char, 255);
                        cmd.Parameters["WYD_Kod"].Value = Kod;

                        cmd.Parameters.Add("WYD_Telefon", OleDbType.Char, 255);
                        cmd.Parameters["WYD_Telefon"].Value = Telefon;

                        cmd.Parameters.Add("WYD_Email", OleDbType.Char, 255);
                        cmd.Parameters["WYD_Email"].Value = Email;

                        cmd.Parameters.Add("WYDk_1_ID", OleDbType.Char, 255);
                        cmd.Parameters["WYDk_1_ID"].Value = WYDk_1_ID;

                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }


        /// <summary>
        /// Sets WYD_Enable on the row whose WYDk_1_ID equals DepartmentID. The parameters are added
        /// in placeholder order, and true is returned whenever the statement runs, even if no row
        /// matches.
        /// </summary>
        public bool ActivateDepartment(String DepartmentID, bool DepartmentIsActive)
        {
            try
            {
                // Szybki UPDATE ze zmianą jednego wiersza
                string query = "UPDATE `Wydzialy` SET  `WYD_Enable` = @WYD_Enable WHERE `WYDk_1_ID`=@WYDk_1_ID";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("WYD_Enable", OleDbType.Boolean);
                        cmd.Parameters["WYD_Enable"].Value = DepartmentIsActive;

                        cmd.Parameters.Add("WYDk_1_ID", OleDbType.Char, 50);
                        cmd.Parameters["WYDk_1_ID"].Value = DepartmentID;

                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }

        /// <summary>
        /// Refuses the key "-1" before touching the database. Otherwise it removes the department's
        /// devices first and then the department row, on one connection with no transaction, so if
        /// the second DELETE fails the devices are already gone and false is returned.
        /// </summary>
        public bool DeleteDepartment(string DepartmentID)
        {
            if (DepartmentID == "-1")
            {
                // domyślny wydział nie może być usunięty
                return false;
            }
            try
            {
                string query = "DELETE FROM `Narzedzia` WHERE `WYD_ID`=@WYD_ID";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("@WYD_ID", OleDbType.Numeric, 50);
                        cmd.Parameters["@WYD_ID"].Value = DepartmentID;
                        cmd.ExecuteNonQuery();
                    }

                    query = "DELETE FROM `Wydzialy` WHERE `WYDk_1_ID`=@WYD_ID";
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        query = "DELETE FROM `Wydzialy` WHERE `WYDk_1_ID`=@WYD_ID";
                        cmd.Parameters.Add("@WYD_ID", OleDbType.Numeric, 50);
                        cmd.Parameters["@WYD_ID"].Value = DepartmentID;
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception E)
            {

                Logger.LogError(E);
                return false;
            }
        }


        /// <summary>
        /// Inserts one device from deviceInfo and then calls Measurements.TryCreateDbNormy with no
        /// arguments. NAZ_IloscBadan is counted in Pomiary for deviceInfo.ID rather than taken from
        /// MeasurementsCount, which gives 0 when the ID is empty. Errors go to
        /// Logger.LogAndDisplayError and are reported as false.
        /// </summary>
        public bool AddDevice(DeviceInfo deviceInfo)
        {
            try
            {
                string query = "INSERT INTO `Narzedzia` " +
                                 "(`WYD_ID`,`NAZ_Nazwa`,`NAZ_Producent`,`NAZ_Typ`,`NAZ_Rodzaj`,`NAZ_RokProdukcji`,`NAZ_KlasaBezpieczenstwa`,`NAZ_Cykl`,`NAZ_CzesciOdizolowane`,`NAZ_PradZnam`,`NAZ_NapZnam`,`NAZ_MocZnam`,`NAZ_NumerEwidencyjny`,`NAZ_NumerSeryjny`," +
                                 "`NAZ_IloscBadan`," +
                                 "`NAZ_DataKolejnegoBadania`,`NAZ_KtoraNorma`,`NAZ_Nadzorujacy`,`NAZ_Uwagi`,`NAZ_EmailDate`,`NAZ_DeviceIsHidden`, `NAZ_BarCode`) " +
                                 "VALUES (`@WYD_ID`,`@NAZ_Nazwa`,`@NAZ_Producent`,`@NAZ_Typ`,`@NAZ_Rodzaj`,`@NAZ_RokProdukcji`,`@NAZ_KlasaBezpieczenstwa`,`@NAZ_Cykl`,`@NAZ_CzesciOdizolowane`,`@NAZ_PradZnam`,`@NAZ_NapZnam`,`@NAZ_MocZnam`,`@NAZ_NumerEwidencyjny`,`@NAZ_NumerSeryjny`," +
                                 "`@NAZ_IloscBadan`," +
                                 "`@NAZ_DataKolejnegoBadania`,`@NAZ_KtoraNorma`,`@NAZ_Nadzorujacy`,`@NAZ_Uwagi`,`@NAZ_EmailDate`,`@NAZ_DeviceIsHidden`, `@NAZ_BarCode`)";

                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();

                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {

                        // The parameters follow the column-list order, since OleDb binds by
                        // position.
                        cmd.Parameters.Add("@WYD_ID", OleDbType.Decimal, 255);
                        cmd.Parameters["@WYD_ID"].Value = deviceInfo.ID_Wydzialu;

                        cmd.Parameters.Add("@NAZ_Nazwa", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Nazwa"].Value = deviceInfo.nazwa;

                        cmd.Parameters.Add("@NAZ_Producent", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Producent"].Value = deviceInfo.Producent;

                        cmd.Parameters.Add("@NAZ_Typ", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Typ"].Value = deviceInfo.Typ;

                        cmd.Parameters.Add("@NAZ_Rodzaj", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Rodzaj"].Value = deviceInfo.Rodzaj;

                        cmd.Parameters.Add("@NAZ_RokProdukcji", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_RokProdukcji"].Value = deviceInfo.RokProdukcji;

                        cmd.Parameters.Add("@NAZ_KlasaBezpieczenstwa", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_KlasaBezpieczenstwa"].Value = deviceInfo.ProtectionClass;

                        cmd.Parameters.Add("@NAZ_Cykl", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Cykl"].Value = deviceInfo.Cycle;

                        cmd.Parameters.Add("@NAZ_CzesciOdizolowane", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_CzesciOdizolowane"].Value = deviceInfo.CzesciOdizolowane;

                        cmd.Parameters.Add("@NAZ_PradZnam", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_PradZnam"].Value = deviceInfo.PradZnamionowy;

                        cmd.Parameters.Add("@NAZ_NapZnam", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_NapZnam"].Value = deviceInfo.NapiecieZnamionowe;

                        cmd.Parameters.Add("@NAZ_MocZnam", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_MocZnam"].Value = deviceInfo.MocZnamionowa;

                        cmd.Parameters.Add("@NAZ_NumerEwidencyjny", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_NumerEwidencyjny"].Value = deviceInfo.NumerEwidencyjny;

                        cmd.Parameters.Add("@NAZ_NumerSeryjny", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_NumerSeryjny"].Value = deviceInfo.NumerSeryjny;

                        cmd.Parameters.Add("@NAZ_IloscBadan", OleDbType.Integer);
                        cmd.Parameters["@NAZ_IloscBadan"].Value = GetTotalNumberOfMeasurements(deviceInfo.ID);

                        cmd.Parameters.Add("@NAZ_DataKolejnegoBadania", OleDbType.Date);
                        cmd.Parameters["@NAZ_DataKolejnegoBadania"].Value = deviceInfo.DataKolejnegoBadania;

                        cmd.Parameters.Add("@NAZ_KtoraNorma", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_KtoraNorma"].Value = deviceInfo.Norma;

                        cmd.Parameters.Add("@NAZ_Nadzorujacy", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Nadzorujacy"].Value = deviceInfo.Nadzorujacy;

                        cmd.Parameters.Add("@NAZ_Uwagi", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_Uwagi"].Value = deviceInfo.Uwagi;

                        cmd.Parameters.Add("@NAZ_EmailDate", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_EmailDate"].Value = deviceInfo.EmailDate;

                        cmd.Parameters.Add("@NAZ_DeviceIsHidden", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_DeviceIsHidden"].Value = deviceInfo.DeviceIsHidden;

                        cmd.Parameters.Add("@NAZ_BarCode", OleDbType.Char, 255);
                        cmd.Parameters["@NAZ_BarCode"].Value = deviceInfo.BarCode;

                        cmd.ExecuteNonQuery();
                        cmd.Dispose();

                        Measurements.TryCreateDbNormy();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogAndDisplayError(e);
                return false;
            }
        }

        /// <summary>
        /// Deletes the devices one by one and stops at the first failure, without undoing earlier
        /// deletions. Example: for keys 4, 8 and 15, a failure on 8 leaves 4 deleted, 15 untouched,
        /// and the method returns false. An empty list returns true.
        /// </summary>
        public bool DeleteDevices(List<int> devicesId)
        {
            try
            {
                foreach (var devId in devicesId)
                {
                    var Result = DeleteDevice(devId.ToString());

                    if (!Result)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }

        /// <summary>
        /// Measurements are deleted before the device row. If the row deletion then fails, the
        /// device remains without its measurements and false is returned.
        /// </summary>
        public bool DeleteDevice(string ID)
        {
            try
            {
                Measurements.DeleteAllMeasurements(ID);

                const string query = "DELETE FROM `Narzedzia` WHERE `NAZk_1_ID`=@NAZ_ID";
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        cmd.Parameters.Add("@NAZ_ID", OleDbType.Numeric, 50);
                        cmd.Parameters["@NAZ_ID"].Value = ID;

                        cmd.ExecuteNonQuery();
                        return true;
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return false;
            }
        }


        /// <summary>
        /// Turns any exception from UpdateDevice into a logged false. True means the UPDATE ran,
        /// not that a row changed.
        /// </summary>
        public bool EditDevice(DeviceInfo deviceInfo)
        {
            try
            {
                UpdateDevice(deviceInfo);
                return true;
            }
            catch (Exception e)
            {
                Logger.LogError(e);
                return false;
            }
        }

        //ID, ID_Wydzialu, Nazwa, Producent, Typ, Rodzaj, RokProdukcji, ProtectionClass, Cycle, CzesciOdizolowane, PradZnamionowy, NapiecieZnamionowe, MocZnamionowa,
        //NumerEwidencyjny, NumerSeryjny, IloscBadan, DataKolejnegoBadania, Norma, Nadzorujacy, Uwagi
        private void UpdateDevice(DeviceInfo deviceInfo)
        {
            // Rewrites every column of the device row identified by deviceInfo.ID, including
            // WYD_ID and the barcode. The measurement count is recomputed from Pomiary rather than
            // taken from deviceInfo.
            string query = "UPDATE `Narzedzia` SET `WYD_ID`=@WYD_ID,`NAZ_Nazwa`=@NAZ_Nazwa,`NAZ_Producent`=@NAZ_Producent,`NAZ_Typ`=@NAZ_Typ,`NAZ_Rodzaj`=@NAZ_Rodzaj,`NAZ_RokProdukcji`=@NAZ_RokProdukcji," +
                           "`NAZ_KlasaBezpieczenstwa`=@NAZ_KlasaBezpieczenstwa,`NAZ_Cykl`=@NAZ_Cykl,`NAZ_CzesciOdizolowane`=@NAZ_CzesciOdizolowane,`NAZ_PradZnam`=@NAZ_PradZnam,`NAZ_NapZnam`=@NAZ_NapZnam," +
                           "`NAZ_MocZnam`=@NAZ_MocZnam,`NAZ_NumerEwidencyjny`=@NAZ_NumerEwidencyjny,`NAZ_NumerSeryjny`=@NAZ_NumerSeryjny,`NAZ_IloscBadan`=@IloscBadan,`NAZ_DataKolejnegoBadania`=@NAZ_DataKolejnegoBadania," +
                           "`NAZ_KtoraNorma`=@NAZ_KtoraNorma,`NAZ_Nadzorujacy`=@NAZ_Nadzorujacy,`NAZ_Uwagi`=@NAZ_Uwagi," +
                           "`NAZ_EmailDate`=@NAZ_EmailDate,`NAZ_DeviceIsHidden`=@NAZ_DeviceIsHidden,`NAZ_BarCode`=@NAZ_BarCode " +
                           " WHERE `NAZk_1_ID`=@NAZk_1_ID";

            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    // The parameters are added strictly in SET-clause order with the key last,
                    // since OleDb binds by position and not by name.
                    cmd.Parameters.Add("@WYD_ID", OleDbType.Integer, 255);
                    cmd.Parameters["@WYD_ID"].Value = deviceInfo.ID_Wydzialu;

                    cmd.Parameters.Add("@NAZ_Nazwa", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Nazwa"].Value = deviceInfo.nazwa;

                    cmd.Parameters.Add("@NAZ_Producent", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Producent"].Value = deviceInfo.Producent;

                    cmd.Parameters.Add("@NAZ_Typ", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Typ"].Value = deviceInfo.Typ;

                    cmd.Parameters.Add("@NAZ_Rodzaj", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Rodzaj"].Value = deviceInfo.Rodzaj;

                    cmd.Parameters.Add("@NAZ_RokProdukcji", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_RokProdukcji"].Value = deviceInfo.RokProdukcji;

                    cmd.Parameters.Add("@NAZ_KlasaBezpieczenstwa", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_KlasaBezpieczenstwa"].Value = deviceInfo.ProtectionClass;

                    cmd.Parameters.Add("@NAZ_Cykl", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Cykl"].Value = deviceInfo.Cycle;

                    cmd.Parameters.Add("@NAZ_CzesciOdizolowane", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_CzesciOdizolowane"].Value = deviceInfo.CzesciOdizolowane;

                    cmd.Parameters.Add("@NAZ_PradZnam", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_PradZnam"].Value = deviceInfo.PradZnamionowy;

                    cmd.Parameters.Add("@NAZ_NapZnam", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_NapZnam"].Value = deviceInfo.NapiecieZnamionowe;

                    cmd.Parameters.Add("@NAZ_MocZnam", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_MocZnam"].Value = deviceInfo.MocZnamionowa;

                    cmd.Parameters.Add("@NAZ_NumerEwidencyjny", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_NumerEwidencyjny"].Value = deviceInfo.NumerEwidencyjny;

                    cmd.Parameters.Add("@NAZ_NumerSeryjny", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_NumerSeryjny"].Value = deviceInfo.NumerSeryjny;

                    cmd.Parameters.Add("@NAZ_IloscBadan", OleDbType.Integer);
                    cmd.Parameters["@NAZ_IloscBadan"].Value = GetTotalNumberOfMeasurements(deviceInfo.ID);

                    cmd.Parameters.Add("@NAZ_DataKolejnegoBadania", OleDbType.Date);
                    cmd.Parameters["@NAZ_DataKolejnegoBadania"].Value = deviceInfo.DataKolejnegoBadania;

                    cmd.Parameters.Add("@NAZ_KtoraNorma", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_KtoraNorma"].Value = deviceInfo.Norma;

                    cmd.Parameters.Add("@NAZ_Nadzorujacy", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Nadzorujacy"].Value = deviceInfo.Nadzorujacy;

                    cmd.Parameters.Add("@NAZ_Uwagi", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_Uwagi"].Value = deviceInfo.Uwagi;

                    cmd.Parameters.Add("@NAZ_EmailDate", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_EmailDate"].Value = deviceInfo.EmailDate;

                    cmd.Parameters.Add("@NAZ_DeviceIsHidden", OleDbType.Char, 255);
                    cmd.Parameters["@NAZ_DeviceIsHidden"].Value = deviceInfo.DeviceIsHidden;

                    cmd.Parameters.Add("@NAZk_BarCode", OleDbType.Char, 255);
                    cmd.Parameters["@NAZk_BarCode"].Value = deviceInfo.BarCode;

                    cmd.Parameters.Add("@NAZk_1_ID", OleDbType.Char, 255);
                    cmd.Parameters["@NAZk_1_ID"].Value = deviceInfo.ID;

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// metoda kompaktuje baze danych
        /// </summary>
        public void Close()
        {
            // Closes no connection. It only queues Struktura.mdb for compaction through
            // Kompaktowanie; the measurement files are not queued here.
            Kompaktowanie.DodajPlikDoKompaktowania(dbPath + strStructureFilename);
        }

        #endregion

        /// <summary>
        /// Selects DISTINCT rows over the names of the grid's columns, for the given devices joined
        /// with their departments. A column is included when it is visible and not one of the four
        /// excluded names, and NAZk_1_ID is always included if the grid has it; every included name
        /// must be a real column of Narzedzia or Wydzialy. NAZ_KtoraNorma values are then replaced
        /// with text from the language resources.
        /// </summary>
        internal DataTable GetDeviceInfoFromDB(int[] devicesID, DataGridViewColumnCollection columnsList)
        {
            List<string> columnList = new List<string>();

            foreach (DataGridViewColumn dataGridViewColumnElement in columnsList)
            {
                if ((dataGridViewColumnElement.Visible && dataGridViewColumnElement.Name != "Image" && dataGridViewColumnElement.Name != "LastMeasurementDate" 
                    && dataGridViewColumnElement.Name != "LastMeasurementResult" && dataGridViewColumnElement.Name != "NAZ_EmailDate") || dataGridViewColumnElement.Name == "NAZk_1_ID")
                {
                    columnList.Add(dataGridViewColumnElement.Name);
                }
            }

            String[] columnNames = columnList.ToArray();

            string query = "SELECT DISTINCT ";

            // At least one column must qualify, because with an empty list this index throws,
            // outside the try block.
            query += ("`" + columnNames[0] + "`");

            for (int i = 1; i < columnNames.Length; i++)
            {
                query += ", `" + columnNames[i] + "`";
            }

            query += " FROM `Narzedzia` LEFT JOIN `Wydzialy` ON `Wydzialy`.`WYDk_1_ID`=`Narzedzia`.`WYD_ID` ";

            DataTable dataTable = new DataTable();
            dataTable.TableName = "Narzedzia";


            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    // Keeps devices whose department row exists, plus devices with WYD_ID -1, for
                    // which the LEFT JOIN finds no department. A device pointing at any other
                    // missing department key is left out.
                    string whereCmd = " WHERE (`WYDk_1_ID`=`WYD_ID` OR `WYD_ID`=-1)";
                    string whereCmd2 = "";

                    try
                    {
                        foreach (int selId in devicesID)
                        {
                            // Keys of zero or less are skipped, and if none is positive no key
                            // filter is added, so every device passing whereCmd is returned.
                            // Example: {5, 0, 9} builds " AND NAZk_1_ID IN (5, 9, ", which the
                            // trimming below turns into "... IN (5, 9 )".
                            if (selId > 0)
                            {
                                //sprawdza czy whereCmd2 jest puste, jeśli tak to dodaje do niego początek warunku " AND `NAZk_1_ID` IN ("
                                if (string.IsNullOrEmpty(whereCmd2)) whereCmd2 += " AND `NAZk_1_ID` IN (";

                                //dodaje każdy id narzędzia do stringa z zapytaniem sql
                                whereCmd2 += selId.ToString() + ", ";
                            }
                        }

                        if (!string.IsNullOrEmpty(whereCmd2))
                        {
                            // TrimEnd first drops the trailing space, so the trailing comma
                            // becomes the last character and can be removed.
                            whereCmd2 = whereCmd2.TrimEnd().TrimEnd(new char[] { ',' });
                            whereCmd2 += " )";
                        }

                        cmd.CommandText = query + whereCmd + whereCmd2;
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))//wyciąga z bazy dane narzędzi
                        {
                            dataAdapter.Fill(dataTable);

                            //sprawdza czy kolumna ze stauem normy jest ustarwiona
                            if (dataTable.Columns.Contains("NAZ_KtoraNorma"))
                            {
                                // Each stored standard code is looked up in the N00 section of the
                                // language resources, with the stored text also passed as the
                                // third argument.
                                foreach (DataRow dataRow in dataTable.Rows)
                                {
                                    //jeśli tak to zmienia na niej nazwę z wartości w XML'U na pelną nazwę normy
                                    dataRow["NAZ_KtoraNorma"] = Program.Lang.ReadString("N00", dataRow["NAZ_KtoraNorma"].ToString(), dataRow["NAZ_KtoraNorma"].ToString());
                                }
                            }

                            return dataTable;
                        }
                    }
                    catch (Exception E)
                    {
                        Logger.LogError(E);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Fixed-column variant of the query above. It returns NAZ_Nazwa, NAZ_NumerEwidencyjny,
        /// NAZ_NumerSeryjny, NAZ_DataKolejnegoBadania, WYD_Nazwa and NAZk_1_ID, uses the same
        /// department and key filters, and translates no column.
        /// </summary>
        internal DataTable GetDeviceInfoFromDB(int[] devicesID)
        {
            String query = "SELECT DISTINCT `NAZ_Nazwa`,`NAZ_NumerEwidencyjny`,`NAZ_NumerSeryjny`,`NAZ_DataKolejnegoBadania`, `WYD_Nazwa`, `NAZk_1_ID` FROM `Narzedzia` LEFT JOIN `Wydzialy` ON `Wydzialy`.`WYDk_1_ID`=`Narzedzia`.`WYD_ID` ";

            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();

                using (OleDbCommand cmd = new OleDbCommand(query, conn))
                {
                    var table = new DataTable();
                    table.TableName = "Narzedzia";
                    string whereCmd = " WHERE (`WYDk_1_ID`=`WYD_ID` OR `WYD_ID`=-1)";
                    string whereCmd2 = "";
                    try
                    {
                        foreach (var selId in devicesID)
                        {
                            if (selId > 0)
                            {
                                //sprawdza czy whereCmd2 jest puste, jeśli tak to dodaje do niego początek warunku " AND `NAZk_1_ID` IN ("
                                if (string.IsNullOrEmpty(whereCmd2)) whereCmd2 += " AND `NAZk_1_ID` IN (";

                                //dodaje każdy id narzędzia do stringa z zapytaniem sql
                                whereCmd2 += selId.ToString() + ", ";
                            }
                        }

                        if (!string.IsNullOrEmpty(whereCmd2))
                        {
                            whereCmd2 = whereCmd2.TrimEnd().TrimEnd(new char[] { ',' });
                            whereCmd2 += " )";
                        }


                        cmd.CommandText = query + whereCmd + whereCmd2;
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd)) //wyciąga z bazy dane narzędzi
                        {
                            dataAdapter.Fill(table);
                            return table;
                        }
                    }
                    catch (Exception E)
                    {
                        Logger.LogError(E);
                        return null;
                    }
                }
            }
        }


        /// <summary>
        /// Return Total Number Of Measurements.
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public static int GetTotalNumberOfMeasurements(string deviceID)
        {
            // Counts the Pomiary rows in N00.mdb whose NAZ_ID equals deviceID. The method is
            // static and goes through Program.CompanyDatabase, the catalog held there, not
            // necessarily this instance. An empty or null ID gives 0, and so does any error.
            try
            {
                if (!string.IsNullOrEmpty(deviceID))
                {
                    using (var conn = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
                    {
                        conn.Open();

                        const string sql = "SELECT COUNT (*) FROM `Pomiary` WHERE `NAZ_ID`=@NAZ_ID;";


                        string dbVersion;
                        using (var cmd = new OleDbCommand(sql, conn))
                        {
                            cmd.Parameters.Add("@NAZ_ID", OleDbType.Char, 255);
                            cmd.Parameters["@NAZ_ID"].Value = deviceID;

                            dbVersion = cmd.ExecuteScalar().ToString();
                        }

                        int deviceLastID;
                        Int32.TryParse(dbVersion, out deviceLastID);
                        return deviceLastID;
                    }
                }
                return 0;
            }
            catch (Exception SqlE)
            {
                Logger.LogError(SqlE);
                return 0;
            }
        }

        /// <summary>
        /// Returns every device with all its columns plus the joined department columns. Unlike
        /// GetDeviceInfoFromDB, devices whose department row is missing are included, with empty
        /// department fields. Returns null after logging on any error.
        /// </summary>
        internal DataTable GetDevices()
        {
            DataTable dataTable = new DataTable();
            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    var query = "SELECT * FROM `Narzedzia` LEFT JOIN `Wydzialy` ON Wydzialy.WYDk_1_ID=Narzedzia.WYD_ID";

                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                        {
                            dataTable = new DataTable();
                            dataAdapter.Fill(dataTable);
                        }
                    }
                }
            }
            catch (Exception E)
            {
                Logger.LogError(E);
                return null;
            }
            return dataTable;
        }

        /// <summary>
        /// Zwraca identyfikatory narzędzi spełniających kryteria wyszukiwania
        /// </summary>
        /// <param name="inspectionsToFindData"></param>
        /// <returns></returns>
        internal DataTable GetCustomDataFromWydzialy(SQLInspectionsSelectPrameters inspectionsToFindData)
        {
            // Returns a one-column table of device keys that meet every criterion set in
            // inspectionsToFindData, or all keys when none is set. Example: department "3" and
            // name "drill" give WHERE WYD_ID = @WYD_ID AND NAZ_Nazwa LIKE @NAZ_Nazwa, with values
            // "3" and "%drill%". The criterion strings must not be null, and database errors are
            // not caught here.
            DataTable result = null;

            string query;

            string WhereCommand = "";

            query = "SELECT `NAZk_1_ID` FROM `Narzedzia`";

            // The clauses are appended in the same order in which SetNarzedziaIdOleDbCommand adds
            // its parameters. OleDb binds by position, so a new criterion must go in at the same
            // place in both methods.
            if (inspectionsToFindData.DepartmentID.Length > 0)
            {
                AddANDstring(ref WhereCommand);
                WhereCommand += "`WYD_ID` = @WYD_ID";
            }
            if (inspectionsToFindData.DeviceName.Length > 0)
            {
                AddANDstring(ref WhereCommand);
                WhereCommand += "`NAZ_Nazwa` LIKE @NAZ_Nazwa";
            }
            if (inspectionsToFindData.DeviceSerialNumber.Length > 0)
            {
                AddANDstring(ref WhereCommand);
                WhereCommand += "`NAZ_NumerSeryjny` LIKE @NAZ_NumerSeryjny";
            }
            if (inspectionsToFindData.IsDateOfNextInspectionChecked)
            {
                AddANDstring(ref WhereCommand);
                WhereCommand += "(CDATE(`NAZ_DataKolejnegoBadania`) >= CDATE(`@NAZ_DataKolejnegoBadaniaOD`)) AND (CDATE(`NAZ_DataKolejnegoBadania`) <= CDATE(`@NAZ_DataKolejnegoBadaniaDO`))";
            }

            if (WhereCommand.Length > 0)
            {
                query = query + " WHERE " + WhereCommand;
            }

            using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
            {
                conn.Open();

                // The command arrives with its parameters already set; only its text and
                // connection are filled in here.
                using (OleDbCommand cmd = this.SetNarzedziaIdOleDbCommand(inspectionsToFindData))
                {
                    cmd.CommandText = query;
                    cmd.Connection = conn;

                    using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(cmd))
                    {
                        result = new DataTable();
                        dataAdapter.Fill(result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Puts " AND " in front of the next clause only when one is already present, so the first
        /// clause gets no leading AND.
        /// </summary>
        private void AddANDstring(ref string WhereCommand)
        {
            if (WhereCommand.Length > 0)
            {
                WhereCommand = WhereCommand + " AND ";
            }
        }

        /// <summary>
        /// Creates a command that holds only the parameters for the criteria in use, in the order
        /// GetCustomDataFromWydzialy writes its clauses. Name and serial number get % on both sides
        /// for a contains match, while the department key must match exactly.
        /// </summary>
        private OleDbCommand SetNarzedziaIdOleDbCommand(SQLInspectionsSelectPrameters inspectionsToFindData)
        {
            OleDbCommand result = new OleDbCommand();

            if (inspectionsToFindData.DepartmentID.Length > 0)
            {
                result.Parameters.Add("@WYD_ID", OleDbType.Char, 255);
                result.Parameters["@WYD_ID"].Value = inspectionsToFindData.DepartmentID;
            }
            if (inspectionsToFindData.DeviceName.Length > 0)
            {
                result.Parameters.Add("@NAZ_Nazwa", OleDbType.Char, 255);
                result.Parameters["@NAZ_Nazwa"].Value = "%" + inspectionsToFindData.DeviceName + "%";
            }
            if (inspectionsToFindData.DeviceSerialNumber.Length > 0)
            {
                result.Parameters.Add("@NAZ_NumerSeryjny", OleDbType.Char, 255);
                result.Parameters["@NAZ_NumerSeryjny"].Value = "%" + inspectionsToFindData.DeviceSerialNumber + "%";
            }
            if (inspectionsToFindData.IsDateOfNextInspectionChecked)
            {
                result.Parameters.Add("@NAZ_DataKolejnegoBadaniaOD", OleDbType.Date);
                result.Parameters["@NAZ_DataKolejnegoBadaniaOD"].Value = inspectionsToFindData.NextInspectDateFrom;

                result.Parameters.Add("@NAZ_DataKolejnegoBadaniaDO", OleDbType.Date);
                result.Parameters["@NAZ_DataKolejnegoBadaniaDO"].Value = inspectionsToFindData.NextInspectDateTo;
            }

            return result;
        }

        /// <summary>
        /// Scans every stored barcode and returns the largest value that parses as an Int32, or 0
        /// when there is none. Non-numeric and negative values never raise the maximum. Example:
        /// "12", "A7" and "40" give 40. After an error, the largest value read so far is returned.
        /// </summary>
        internal int GetMaxBarcode()
        {
            string query = "SELECT `NAZ_BarCode` FROM `Narzedzia`";

            int maxBarcode = 0;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(this.GetStrukturaConnectionString()))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(query, conn))
                    {
                        int intBarcode = 0;
                        OleDbDataReader reader = cmd.ExecuteReader();

                        while (reader.Read())
                        {
                            if (Int32.TryParse(reader[0].ToString(), out intBarcode))
                            {
                                if (intBarcode > maxBarcode)
                                {
                                    maxBarcode = intBarcode;
                                }
                            }
                        }

                        reader.Close();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogError(e);
            }
            return maxBarcode;
        }
    }
}
