/*
 * Specialises the cache for the Narzedzia table joined with Wydzialy: the list query orders device
 * IDs by next test date, and the value query fetches one device row together with its department
 * columns. The constructors and reinitialize overloads all pass the same value query and the
 * connection string from Program.CompanyDatabase, differing only in the list query or command.
 * Next-test-date values are shortened to a date string, and the Image column skips the cache.
 */
using System;
using System.Data.OleDb;
using System.Diagnostics;


namespace PAT.Dane
{
    class DeviceDataCacheHandler : DataCacheHandler
    {
        /// <summary>
        /// Because of ORDER BY, row index 0 is the device with the earliest next test date under
        /// the default ascending sort.
        /// </summary>
        private const string SQLCommandForAssocListCreating ="SELECT `NAZk_1_ID` FROM `Narzedzia` ORDER BY `NAZ_DataKolejnegoBadania`";
        /// <summary>
        /// Ends with "= " so that the base class can append the device ID.
        /// </summary>
        private const string ValueNeedSQLCommand= "SELECT * FROM `Narzedzia` LEFT JOIN `Wydzialy` ON Wydzialy.WYDk_1_ID=Narzedzia.WYD_ID WHERE `NAZk_1_ID` = ";
        
        public string GetDefaultFullSQLQuestionOfDDataCacheHandler()
        {
            return SQLCommandForAssocListCreating;
        }

        public DeviceDataCacheHandler()
        {
            // Without a database the list stays null, so lookups by index return "" until a
            // reinitialize call.
            if (Program.CompanyDatabase == null)
                return;
            DataCacheHandlerReinitialize(SQLCommandForAssocListCreating, ValueNeedSQLCommand, Program.CompanyDatabase.GetStrukturaConnectionString());
        }

        [DebuggerStepThrough]
        protected override void OperationsOnCellString(ref string cell, string columnName)
        {
            base.OperationsOnCellString(ref cell, columnName);
            // DateTime.Parse uses the current culture; a full date-time string becomes that
            // culture's short date form.
            if (columnName == "NAZ_DataKolejnegoBadania" && !string.IsNullOrEmpty(cell))
            {
                // An empty cell, for example a device with no next test date, is left as it is.
                cell = DateTime.Parse(cell).ToShortDateString();
            }
        }
        /// <summary>
        /// Change from wydzialID to WYD_NAzwa value
        /// </summary>
        private string ChangeIDDepartmentIntoName(string ID)
        {
            // The department table is reloaded on every call, then scanned row by row comparing
            // IDs as strings; no match gives "".
            Program.MainForm.LoadTableDepartment();
            for (int a = 0; a < Program.MainForm.TableDepartment.Rows.Count; a++)
            {
                if (ID == Program.MainForm.TableDepartment.Rows[a]["WYDk_1_ID"].ToString())
                {
                    return Program.MainForm.TableDepartment.Rows[a]["WYD_Nazwa"].ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one does not check Program.CompanyDatabase
        /// for null.
        /// </summary>
        public DeviceDataCacheHandler(string FullSQLCommand)
        {
            DataCacheHandlerReinitialize(FullSQLCommand, ValueNeedSQLCommand, Program.CompanyDatabase.GetStrukturaConnectionString());
        }

        /// <summary>
        /// The list is read from oleDbCommand; the base overload it calls does not store
        /// FullSQLCommand.
        /// </summary>
        public void DeviceDataCacheHandlerReinitialize(string FullSQLCommand, OleDbCommand oleDbCommand)
        {
            DataCacheHandlerReinitialize(FullSQLCommand, oleDbCommand, ValueNeedSQLCommand, Program.CompanyDatabase.GetStrukturaConnectionString());
        }

        public void DeviceDataCacheHandlerReinitialize(string FullSQLCommand)
        {
            DataCacheHandlerReinitialize(FullSQLCommand, ValueNeedSQLCommand, Program.CompanyDatabase.GetStrukturaConnectionString());
        }

        /// <summary>
        /// Restores the default list of all devices ordered by next test date.
        /// </summary>
        public void DeviceDataCacheHandlerReinitialize()
        {
            DataCacheHandlerReinitialize(SQLCommandForAssocListCreating, ValueNeedSQLCommand, Program.CompanyDatabase.GetStrukturaConnectionString());
        }

        protected override bool NotImageColumn(string txt)
        {
            // The comparison is exact and case-sensitive.
            return( txt !="Image");
        }


    }
}
