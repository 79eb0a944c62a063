/*
 * Maps row positions to integer record IDs and caches whole DataRows per ID, so callers can ask
 * for one column's value by row position or by ID. A reinitialize call stores the connection
 * string and SQL texts, replaces the long-lived connection, clears the cache and reloads the ID
 * list from the first column of the list query. ValueNeed serves a value from the cache, or runs
 * the value query with the ID appended, caches the first row under that ID and returns the
 * requested column. Subclasses hook in through three virtual methods that reshape the fetched
 * table, format each returned string and mark columns that must skip the cache.
 */
using System;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;

namespace PAT.Dane
{
    /// <summary>
    /// Disposal only closes the shared connection; the connections used for list loads are disposed
    /// by their own using blocks.
    /// </summary>
    class DataCacheHandler : IDisposable
    {
        private string assocListSqlCommand;
        private string valueNeedSqlCommand;
        private string connectionString;
        private OleDbConnection _connection;
        /// <summary>
        /// Position i holds the record ID of row i in the order the list query returned it; it
        /// stays null until the first successful load.
        /// </summary>
        public List<int> AssociationList;
        /// <summary>
        /// Keyed by record ID, not by row position.
        /// </summary>
        private SortedList<int, DataRow> cache;

        public void SetConnectionString(string ConnectionString)
        {
            connectionString = ConnectionString;
        }

        public void SetValueNeedSQLCommand(string SqlCommand)
        {
            valueNeedSqlCommand = SqlCommand;
        }

        public void SetSQLCommand(string SqlCommand)
        {
            assocListSqlCommand = SqlCommand;
        }

        public void Dispose()
        {
            if (_connection != null && _connection.State == ConnectionState.Open)
                _connection.Close();
        }

        public DataCacheHandler()
        {
            cache = new SortedList<int, DataRow>();
        }

        public void ClearCache()
        {
            if (cache == null)
                return;
            cache.Clear();
        }

        public void RemoveFromCache(int rowIndex)
        {
            // rowIndex is translated through AssociationList into the record ID that keys the
            // cache; the list itself is unchanged, so the row is fetched again on its next
            // request.
            cache.Remove(AssociationList[rowIndex]);
        }

        protected void RemoveFromAssociationList(int position)
        {
            AssociationList.RemoveAt(position);
        }

        /// <summary>
        /// The connection string must be stored before LoadAssociationIndexToID, which builds its
        /// own connection from that field. Errors are logged rather than thrown, so a constructor
        /// that calls this still completes.
        /// </summary>
        protected void DataCacheHandlerReinitialize(string AssociationListSqlCommand, string ValueNeedSqlCommand, string ConnectionString)
        {
            try
            {
                SetConnectionString(ConnectionString);
                // This connection is kept open across ValueNeed calls and is closed in Dispose or
                // when replaced, while the list loads use short-lived connections of their own.
                if (_connection != null)
                    _connection.Dispose();
                _connection = new OleDbConnection(ConnectionString);
                SetValueNeedSQLCommand(ValueNeedSqlCommand);
                SetSQLCommand(AssociationListSqlCommand);
                ClearCache();
                LoadAssociationIndexToID();
            }
            catch (Exception e)
            {
                Logger.LogInfo("Problem z pobłądzeniem z baza danych:\nSciezka:");
                Logger.LogError(e);
            }
        }

        /// <summary>
        /// Variant for a prepared command: the stored list SQL text is left as it was, and this
        /// overload has no exception handling of its own beyond the load's.
        /// </summary>
        protected void DataCacheHandlerReinitialize(string AssociationListSqlCommand, OleDbCommand OleDbCommand, string ValueNeedSqlCommand, string ConnectionString)
        {
            SetConnectionString(ConnectionString);
            if (_connection != null)
                _connection.Dispose();
            _connection = new OleDbConnection(ConnectionString);
            SetValueNeedSQLCommand(ValueNeedSqlCommand);
            ClearCache();
            LoadAssociationIndexToID(OleDbCommand);
        }

        /// <summary>
        /// Each row's column 0 is cast to int, so the command's first column must be an integer ID;
        /// on failure the error is logged and the list may be left empty or partly filled.
        /// </summary>
        private void LoadAssociationIndexToID(OleDbCommand Command)
        {
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    Command.Connection = conn;

                    using (OleDbDataReader sqlDataReader = Command.ExecuteReader())
                    {
                        // Created on first use, then cleared so that a reload replaces the IDs
                        // instead of appending to them.
                        if (AssociationList == null)
                            AssociationList = new List<int>();
                        AssociationList.Clear();
                        while (sqlDataReader.Read())
                            AssociationList.Add((int)sqlDataReader[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
        }

        private void LoadAssociationIndexToID()
        {
            OleDbDataReader sqlDataReader = null;
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand(assocListSqlCommand, conn))
                    {
                        sqlDataReader = cmd.ExecuteReader();
                        if (AssociationList == null)
                            AssociationList = new List<int>();
                        AssociationList.Clear();
                        while (sqlDataReader.Read())
                            AssociationList.Add((int)sqlDataReader[0]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogInfo("BWB: Association index to ID problem\n\t method LoadAssociationIndexToID():\n");
                Logger.LogError(ex);
            }
        }

        /// <summary>
        /// nalezy podaj komendę SQL, coś co jest po "=" 
        /// np. SELECT * FROM Narzedzia WHERE IndexNarzedzia = czyli juz n iepoadaje się WHERE IndeksNarzedzia =
        /// </summary>
        public string ValueNeed(string column, string ID)
        {
            try
            {
                // A non-numeric ID throws here, is logged below, and "" is returned.
                int key = int.Parse(ID);
                // Cache hit path: once ID 42 has been fetched, ValueNeed("X", "42") reads the
                // cached row without a query; columns for which NotImageColumn is false always go
                // to the database.
                if (NotImageColumn(column) && cache.ContainsKey(key))
                {
                    string valueNeed = cache[key][column].ToString();
                    OperationsOnCellString(ref valueNeed, column);
                    return valueNeed;
                }

                // This condition is the exact negation of the one above, so reaching it always
                // means a query.
                if (!NotImageColumn(column) || !cache.ContainsKey(key))
                {
                    if (_connection.State == ConnectionState.Closed)
                        _connection.Open();

                    // The value query text ends just before the value, so the ID is appended
                    // directly to it.
                    using (OleDbCommand sqlCommand = new OleDbCommand(valueNeedSqlCommand + ID, _connection))
                    {
                        OleDbDataAdapter adapter = new OleDbDataAdapter(sqlCommand);
                        DataTable dataTable = new DataTable();
                        adapter.Fill(dataTable);
                        if (dataTable.Rows.Count > 0)
                        {
                            // Once the cache holds more than 1000 rows it is emptied entirely, not
                            // trimmed, before the new row is added.
                            if (cache.Count > 1000)
                                cache.Clear();
                            // The hook runs before caching, so later cache hits see the changed
                            // row.
                            OperationOnDataTable(ref dataTable);
                            // An image-column request can refetch an ID already cached; the
                            // existing row is kept.
                            if (!cache.ContainsKey(key))
                                cache.Add(key, dataTable.Rows[0]);

                            // If no row matched or the column is missing, control falls through
                            // and "" is returned.
                            if (dataTable.Columns.Contains(column))
                            {
                                string valueNeed = dataTable.Rows[0][column].ToString();
                                OperationsOnCellString(ref valueNeed, column);
                                return valueNeed;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogError(ex);
            }
            return "";
        }

        /// <summary>
        /// Both hooks do nothing by default.
        /// </summary>
        [DebuggerStepThrough]
        protected virtual void OperationsOnCellString(ref string cell, string columnName)
        {

        }

        [DebuggerStepThrough]
        protected virtual void OperationOnDataTable(ref DataTable dataTable)
        {

        }

        /// <summary>
        /// Returning true lets every column be served from the cache by default.
        /// </summary>
        protected virtual bool NotImageColumn(string txt)
        {
            return true;
        }

        /// <summary>
        /// Get value of the specific needed coumn from cache listin or from database if not exists in chach list.
        /// When result is empty String value returned.
        /// </summary>
        public string ValueNeed(string column, int index)
        {
            // A negative or out-of-range index, or a list never loaded, yields "" instead of
            // throwing.
            if (AssociationList != null && index >= 0 && AssociationList.Count > index)
                return ValueNeed(column, AssociationList[index].ToString());
            else
                return "";
        }
    }
}
