/*
 * Caches inspection rows from the Pomiary table through the DataCacheHandler base class. The
 * constructor and reinitializers pass the base a query that lists keys, a query prefix that
 * fetches one row by key, and a connection string. When the base produces a row table, the
 * override below adds device and department columns to it. It fills them for the first row from a
 * device lookup and the main form's department table.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace PAT.Dane
{
    class InspectionDataCacheHandler : DataCacheHandler
    {
        /// <summary>
        /// Selects only the key column, which the base uses to build its key list.
        /// </summary>
        private const string SQLCommandForAssocListCreating = "SELECT `POMk_1_ID` FROM `Pomiary`";
        /// <summary>
        /// Ends with "= ", so a key value must be appended before the text is valid SQL.
        /// </summary>
        private const string ValueNeedSQLCommand = "SELECT * FROM `Pomiary` WHERE `POMk_1_ID` = ";

        public InspectionDataCacheHandler() //Constructor for asspoc list initializing
        {
            DataCacheHandlerReinitialize(SQLCommandForAssocListCreating, ValueNeedSQLCommand, Program.CompanyDatabase.GetN00ConnectionString());
        }

        /// <summary>
        /// Replaces the key-list query with the caller's full SQL. The single-row query and the
        /// connection string stay the same.
        /// </summary>
        public void InspectionDataCacheHandlerReinitialize(string FullSQLCommand) //Reinitializer for asspoc list
        {
            DataCacheHandlerReinitialize(FullSQLCommand, ValueNeedSQLCommand, Program.CompanyDatabase.GetN00ConnectionString());
        }

        /// <summary>
        /// Restores the default key-list query over all of Pomiary.
        /// </summary>
        public void InspectionDataCacheHandlerReinitialize() //Reinitializer for assoc list
        {
            DataCacheHandlerReinitialize(SQLCommandForAssocListCreating, ValueNeedSQLCommand, Program.CompanyDatabase.GetN00ConnectionString());
        }
      
        /// <summary>
        /// Runs the base handling first and then adds the extra columns, so the new columns go onto
        /// whatever table the base has prepared.
        /// </summary>
        protected override void OperationOnDataTable(ref DataTable dataTable)
        {
            base.OperationOnDataTable(ref dataTable);
            expandAndFillDataTable(ref dataTable);
                      
        }

        /// <summary>
        /// Requires at least one row, because Rows[0] throws on an empty table. Only the first row
        /// gets values; any other rows keep the new columns empty. Running it twice on the same
        /// table throws, because a column name can be added only once.
        /// </summary>
        private void expandAndFillDataTable(ref DataTable dataTable)
        {            
            dataTable.Columns.Add("NAZk_1_ID");
            dataTable.Columns.Add("NAZ_NumerSeryjny");
            dataTable.Columns.Add("NAZ_Nazwa");
            dataTable.Columns.Add("NAZ_Typ");
            DataColumn dataColumn = new DataColumn("WYD_Nazwa",typeof(System.String));
            dataTable.Columns.Add(dataColumn);
            dataTable.Columns.Add("NAZ_KtoraNorma");
        
            
            DeviceInfo deviceInfo; 
            DataRow dataRow = dataTable.Rows[0];
            string deviceID_str = dataRow["NAZ_ID"].ToString();
            // Looks up the device by the first row's NAZ_ID value and receives the result through
            // the out parameter.
            Program.CompanyDatabase.GetDeviceInfo(deviceID_str, out deviceInfo);
            dataTable.Rows[0]["NAZk_1_ID"] = deviceInfo.ID;
            dataTable.Rows[0]["NAZ_NumerSeryjny"] = deviceInfo.NumerSeryjny;
            dataTable.Rows[0]["NAZ_Nazwa"] = deviceInfo.nazwa;
            dataTable.Rows[0]["NAZ_Typ"] = deviceInfo.Typ;
            // Turns the device's department ID into a name using the lookup below.
            dataTable.Rows[0]["WYD_Nazwa"] = getDepartmentName(deviceInfo.ID_Wydzialu);
            dataTable.Rows[0]["NAZ_KtoraNorma"] = deviceInfo.Norma;

            

        }

        /// <summary>
        /// Reloads the department table on every call and scans every row. If several rows match,
        /// the last one wins. If none matches, the method returns an empty string.
        /// </summary>
        private string getDepartmentName(string ID)
        {
            string resultString = string.Empty;
            Program.MainForm.LoadTableDepartment();
            for (int i = 0; i < Program.MainForm.TableDepartment.Rows.Count; i++)
            {
                if (ID== Program.MainForm.TableDepartment.Rows[i]["WYDk_1_ID"].ToString())
                {
                    resultString = Program.MainForm.TableDepartment.Rows[i]["WYD_Nazwa"].ToString();                    
                }
            }
            return resultString;
        }

        /// <summary>
        /// Forwards a prepared OleDbCommand together with the SQL text to the base overload that
        /// accepts one, keeping the same single-row query and connection.
        /// </summary>
        internal void InspectionDataCacheHandlerReinitialize(ref string FullSQLCommand, OleDbCommand OleDbCommand)
        {
            DataCacheHandlerReinitialize(FullSQLCommand, OleDbCommand, ValueNeedSQLCommand, Program.CompanyDatabase.GetN00ConnectionString());
        }
    }    
}
