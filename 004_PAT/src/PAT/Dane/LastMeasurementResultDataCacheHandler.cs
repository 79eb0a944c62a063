/*
 * Caches the latest measurement per device ID from the Pomiary table, read through the N00
 * connection string. The parameterless constructor and Reinitialize load one row per NAZ_ID into a
 * DataTable and fill two dictionaries keyed by the NAZ_ID text: one holds the result column and
 * one the date column. ResultNeeded, DateNeeded and GetNegativeIdList read only those
 * dictionaries. The int[] constructor loads full rows for the given IDs into the DataTable and
 * leaves the dictionaries empty. Load errors are logged and swallowed, so lookups afterwards see
 * whatever was filled before the failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace PAT.Dane
{
    class LastMeasurementResultDataCacheHandler
    {
        private const string SQLCommandSelectUniqID = "SELECT DISTINCT Pomiary.NAZ_ID FROM `Pomiary`";
        /// <summary>
        /// The subquery finds the highest POMk_1_ID for each NAZ_ID, and the join keeps the Pomiary
        /// row carrying that ID. Column order matters, because GetLastMeasurements reads index 1 as
        /// the key, 2 as the result and 3 as the date.
        /// </summary>
        private const string SQLCommandGetLastResult = "SELECT Pomiary.POMk_1_ID,Pomiary.NAZ_ID,Pomiary.POM_TF_TUZWP,Pomiary.POM_DataPomiaru2 FROM `Pomiary` RIGHT JOIN  (SELECT Pomiary.NAZ_ID,MAX(Pomiary.POMk_1_ID) AS `POMk_1_ID` FROM `Pomiary` GROUP BY Pomiary.NAZ_ID) `TempTable` ON Pomiary.NAZ_ID=TempTable.NAZ_ID WHERE TempTable.POMk_1_ID=Pomiary.POMk_1_ID";

        /// <summary>
        /// Maps NAZ_ID text to the result text, for example "False" or "True".
        /// </summary>
        Dictionary<string, string> LastResults;
        Dictionary<string, string> LastDates;
        DataTable dtLastResults;
        
        /// <summary>
        /// The connection stays open only while the cache loads.
        /// </summary>
        public LastMeasurementResultDataCacheHandler()
        {
            LastResults = new Dictionary<string, string>();
            LastDates = new Dictionary<string, string>();
            dtLastResults = new DataTable("LastResults");

            using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
            {
                connection.Open();
                Initialize(connection);
            }
        }

        public LastMeasurementResultDataCacheHandler(int[] deviceIDs)
        {
            LastResults = new Dictionary<string, string>();
            LastDates = new Dictionary<string, string>();
            dtLastResults = new DataTable("LastResults");

            using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
            {
                connection.Open();
                RetrieveLastResultsForDevices(deviceIDs,connection);
            }
        }

        private void RetrieveLastResultsForDevices(int[] deviceIDs, OleDbConnection connection)
        {
            try
            {
                // Same latest-row query as the constant, but selecting every column and restricted
                // to the listed IDs.
                string SQLCommandGetLastResult = "SELECT Pomiary.* FROM `Pomiary` RIGHT JOIN  (SELECT Pomiary.NAZ_ID,MAX(Pomiary.POMk_1_ID) AS `POMk_1_ID` " +
                    "FROM `Pomiary` GROUP BY Pomiary.NAZ_ID) `TempTable` ON Pomiary.NAZ_ID=TempTable.NAZ_ID WHERE TempTable.POMk_1_ID=Pomiary.POMk_1_ID AND Pomiary.NAZ_ID IN (";
                foreach (int id in deviceIDs)
                {
                    // For {3, 7} this builds "IN (3, 7, ", and the next line trims the trailing ",
                    // " before ");" is appended.
                    SQLCommandGetLastResult+= id.ToString()+", ";
                }
                SQLCommandGetLastResult=SQLCommandGetLastResult.Remove(SQLCommandGetLastResult.Length - 2, 2);
                SQLCommandGetLastResult += ");";
                dtLastResults.Clear();
            
                using (OleDbCommand command = new OleDbCommand(SQLCommandGetLastResult, connection))
                    {
                        using (OleDbDataReader dataReader = command.ExecuteReader())
                        {
                            dtLastResults.Load(dataReader);
                        }
                    }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error in  RetrieveLastResultsForDevices(int[] deviceIDs)");
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// Returns the same instance each time, so a later reload clears and refills a table that
        /// callers may still hold.
        /// </summary>
        public DataTable LastResultsDataTable
        {
            get
            {
                return dtLastResults;
            }
        }


        private void Initialize(OleDbConnection connection)
        {
            GetLastMeasurements(SQLCommandGetLastResult, connection);
        }

        /// <summary>
        /// Reloads the whole cache with the all-devices query, even if the object was built from a
        /// device list.
        /// </summary>
        public void Reinitialize()
        {
            LastResults.Clear();
            using (OleDbConnection connection = new OleDbConnection(Program.CompanyDatabase.GetN00ConnectionString()))
            {
                connection.Open();
                Initialize(connection);
            }
        }

        private void GetLastMeasurements(string SQLCommandGetLastResult, OleDbConnection connection)
        {
            try
            {
                LastResults.Clear();
                LastDates.Clear();
                dtLastResults.Clear();

                using (OleDbCommand command = new OleDbCommand(SQLCommandGetLastResult, connection))
                {
                    using (OleDbDataReader dataReader = command.ExecuteReader())
                    {
                        // Load fills the table from the reader.
                        dtLastResults.Load(dataReader);
                        LastResults.Clear();
                        LastDates.Clear();
                        foreach (DataRow dataRow in dtLastResults.Rows)
                        {
                            // Dictionary.Add throws on a repeated NAZ_ID. The catch below then
                            // logs it, and the dictionaries keep only the rows added before the
                            // throw.
                            LastResults.Add(dataRow[1].ToString(), dataRow[2].ToString());
                            LastDates.Add(dataRow[1].ToString(), dataRow[3].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError("Error in  GetLastMeasurements()");
                Logger.LogError(ex);
            }
        }

        //sprawdza czy w słowniku wyników jest dany ID
        public string ResultNeeded(string ID)
        {
            string OK = string.Empty;
            if (string.IsNullOrEmpty(ID))
                return OK;

            // If the ID is missing, TryGetValue sets OK to null, so an unknown ID returns null,
            // not an empty string.
            if (LastResults.TryGetValue(ID, out OK))
            {
                // Compares against bool.ToString() text ("False"/"True"). Any other stored value
                // is returned unchanged.
                if (OK == false.ToString())
                    return "-";
                else if (OK == true.ToString())
                    return "+";
            }
            return OK;
        }


        public string DateNeeded(string ID)
        {
            string OK = string.Empty;
            if (string.IsNullOrEmpty(ID))
                return OK;

            // A missing ID leaves OK null, and null is returned.
            LastDates.TryGetValue(ID, out OK);
            return OK;
        }
        /// <summary>
        /// Collects the keys whose stored result is "False", reusing ResultNeeded's mapping to "-".
        /// </summary>
        public List<string> GetNegativeIdList()
        {
            List<string> returnList = new List<string>();
            string resultNeeded = string.Empty;
            foreach (string key in LastResults.Keys)
            {
                resultNeeded = ResultNeeded(key);
                if (resultNeeded == "-")
                {
                    returnList.Add(key);
                }
            }

            return returnList;
        }
    }
}
