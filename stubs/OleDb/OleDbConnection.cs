// Stand-in for System.Data.OleDb with the Jet 4.0 provider (Microsoft.Jet.OLEDB.4.0), which Mono does not
// implement. Only the members PAT calls; the data lives in SQLite files, reached through Mono.Data.Sqlite and
// the system libsqlite3. Compiled into PAT.exe, these types shadow System.Data's (warning CS0436).
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Integer = 3, Date = 7, Boolean = 11, Decimal = 14, Char = 129, Numeric = 131, VarWChar = 202 }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, uint errorCode, Exception inner = null) : base(message, inner)
        {
            HResult = unchecked((int)errorCode);
        }

        // SQLite and parameter conversion failures, with the HRESULT Jet gives for the same fault.
        internal static bool Foreign(Exception e) => !(e is OleDbException || e is InvalidOperationException);

        internal static OleDbException From(Exception e)
        {
            string m = e.Message;
            uint code = m.Contains("duplicate column") ? 0x80040E21
                : m.Contains("no such table") ? 0x80040E37
                : e is FormatException || e is InvalidCastException || e is OverflowException ? 0x80040E07
                : m.Contains("constraint failed") || m.Contains("database") ? 0x80004005
                : 0x80040E14;
            return new OleDbException(m, code, e);
        }
    }

    public sealed class OleDbConnection : DbConnection
    {
        static OleDbConnection() { JetSql.Register(); }

        private SqliteConnection db;
        internal readonly List<OleDbDataReader> Readers = new List<OleDbDataReader>();

        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database => "";
        public override string ServerVersion => SqliteConnection.SQLiteVersion;
        public override ConnectionState State => db == null ? ConnectionState.Closed : ConnectionState.Open;

        // The file named by "Data Source=", its backslashes (doubled ones too) turned into one slash.
        public override string DataSource
        {
            get
            {
                foreach (string part in (ConnectionString ?? "").Split(';'))
                {
                    int i = part.IndexOf('=');
                    if (i > 0 && part.Substring(0, i).Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                        return Regex.Replace(part.Substring(i + 1).Trim(), @"[\\/]+", "/");
                }
                return "";
            }
        }

        internal SqliteConnection Inner => db ?? throw new InvalidOperationException("The connection is not open.");

        public override void Open()
        {
            // Jet opens only an existing file; SQLite would create a new one.
            if (!File.Exists(DataSource))
                throw new OleDbException("Could not find file '" + DataSource + "'.", 0x80004005);
            var c = new SqliteConnection("Data Source=" + DataSource + ";FailIfMissing=True;Default Timeout=5");
            try { c.Open(); }
            catch (Exception e) { c.Dispose(); throw OleDbException.From(e); }
            db = c;
        }

        public override void Close()
        {
            foreach (OleDbDataReader r in Readers.ToArray()) r.Close();
            db?.Dispose();
            db = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        public new OleDbTransaction BeginTransaction() => new OleDbTransaction(this, Inner.BeginTransaction());
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => BeginTransaction();
        public override void ChangeDatabase(string databaseName) => throw new NotSupportedException();
        protected override DbCommand CreateDbCommand() => new OleDbCommand(null, this);

        // Only the Tables rowset, one row per user table (TABLE_NAME, TABLE_TYPE); restrictions are not applied.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables) throw new NotSupportedException();
            var table = new DataTable("Tables");
            new OleDbDataAdapter(new OleDbCommand("SELECT name AS TABLE_NAME, 'TABLE' AS TABLE_TYPE FROM sqlite_master " +
                "WHERE type='table' AND substr(name,1,7)<>'sqlite_'", this)).Fill(table);
            return table;
        }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection connection;
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
    }
}
