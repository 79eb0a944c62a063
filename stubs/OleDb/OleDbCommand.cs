// Stand-in for System.Data.OleDb's command, parameters and data adapter over the Jet 4.0 provider: the Access
// SQL is translated for SQLite (JetSql) and run through Mono.Data.Sqlite. Parameters are bound by position,
// as OLE DB does, whatever their names.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string cmdText) { CommandText = cmdText; }
        public OleDbCommand(string cmdText, OleDbConnection connection) : this(cmdText) { Connection = connection; }
        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction) : this(cmdText, connection) { Transaction = transaction; }

        public override string CommandText { get; set; }
        /// <summary>
        /// This defaults to 0 and is never used. OleDbCommand's defaults to 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new OleDbConnection Connection { get; set; }
        public new OleDbTransaction Transaction { get; set; }
        public new OleDbParameterCollection Parameters => parameters;
        protected override DbConnection DbConnection { get => Connection; set => Connection = (OleDbConnection)value; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        protected override DbTransaction DbTransaction { get => Transaction; set => Transaction = (OleDbTransaction)value; }
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new OleDbParameter();

        private SqliteCommand Build()
        {
            if (Connection == null || Connection.State != ConnectionState.Open)
                throw new InvalidOperationException("The connection is not open.");
            string sql = JetSql.Translate(CommandText, out int placeholders);
            if (placeholders > parameters.Count)
                throw new OleDbException("No value given for one or more required parameters.", 0x80040E10);
            var cmd = new SqliteCommand(sql, Connection.Inner, Transaction?.Inner);
            for (int i = 0; i < placeholders; i++)
                cmd.Parameters.AddWithValue("@p" + i, parameters[i].Bound());
            return cmd;
        }

        public override int ExecuteNonQuery()
        {
            try
            {
                using (SqliteCommand cmd = Build()) return cmd.ExecuteNonQuery();
            }
            catch (Exception e) when (OleDbException.Foreign(e)) { throw OleDbException.From(e); }
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader()) return reader.Read() ? reader.GetValue(0) : null;
        }

        public new OleDbDataReader ExecuteReader() => (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = null;
            try
            {
                cmd = Build();
                return new OleDbDataReader(Connection, cmd, cmd.ExecuteReader(behavior & ~CommandBehavior.CloseConnection),
                    (behavior & CommandBehavior.CloseConnection) != 0);
            }
            catch (Exception e) when (OleDbException.Foreign(e)) { cmd?.Dispose(); throw OleDbException.From(e); }
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        private OleDbType type;
        private bool typed;

        public OleDbType OleDbType { get => type; set { type = value; typed = true; } }
        /// <summary>
        /// This is kept apart from OleDbType and plays no part in binding. In System.Data.OleDb,
        /// setting either one sets the other.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { typed = false; }

        // The value as SQLite stores it: dates as invariant "yyyy-MM-dd HH:mm:ss" text, booleans as 1/0,
        // numbers given as text as numbers; untyped values (AddWithValue) as they are.
        internal object Bound()
        {
            object v = Value;
            if (v == null || v is DBNull) return DBNull.Value;
            switch (typed ? type : v is DateTime ? OleDbType.Date : v is bool ? OleDbType.Boolean : 0)
            {
                case OleDbType.Date: return (object)JetSql.Date(v, true) ?? DBNull.Value;
                case OleDbType.Boolean: return Convert.ToBoolean(v) ? 1 : 0;
                case OleDbType.Char:
                case OleDbType.VarWChar: return v.ToString();
                case OleDbType.Integer:
                case OleDbType.Numeric:
                case OleDbType.Decimal:
                    decimal d = Convert.ToDecimal(v, CultureInfo.InvariantCulture);
                    return d == decimal.Truncate(d) ? (object)(long)d : (double)d;
                default: return v;
            }
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> list = new List<OleDbParameter>();

        public OleDbParameter Add(string name, OleDbType type) => Add(name, type, 0);

        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            var p = new OleDbParameter { ParameterName = name, OleDbType = type, Size = size };
            list.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            var p = new OleDbParameter { ParameterName = name, Value = value };
            list.Add(p);
            return p;
        }

        /// <summary>
        /// This is read-only here, while the library's indexers can also set a parameter.
        /// </summary>
        public new OleDbParameter this[int index] => list[index];

        // The first parameter of that name, as names may repeat.
        public new OleDbParameter this[string name]
        {
            get
            {
                int i = IndexOf(name);
                if (i < 0) throw new IndexOutOfRangeException("No parameter named '" + name + "'.");
                return list[i];
            }
        }

        public override int Count => list.Count;
        public override object SyncRoot => list;
        /// <summary>
        /// A null value is added as it is, where the library throws ArgumentNullException.
        /// </summary>
        public override int Add(object value) { list.Add((OleDbParameter)value); return list.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() => list.Clear();
        public override bool Contains(object value) => list.Contains(value as OleDbParameter);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => list.GetEnumerator();
        protected override DbParameter GetParameter(int index) => list[index];
        protected override DbParameter GetParameter(string parameterName) => this[parameterName];
        public override int IndexOf(object value) => list.IndexOf(value as OleDbParameter);
        public override int IndexOf(string parameterName) => list.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => list.Insert(index, (OleDbParameter)value);
        public override void Remove(object value) => list.Remove(value as OleDbParameter);
        public override void RemoveAt(int index) => list.RemoveAt(index);
        public override void RemoveAt(string parameterName) => list.RemoveAt(IndexOf(parameterName));
        protected override void SetParameter(int index, DbParameter value) => list[index] = (OleDbParameter)value;
        protected override void SetParameter(string parameterName, DbParameter value) => list[IndexOf(parameterName)] = (OleDbParameter)value;
    }

    /// <summary>
    /// Only SelectCommand is typed here, and the constructors that take command text and a
    /// connection are missing.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter() { }
        public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
        public new OleDbCommand SelectCommand { get => (OleDbCommand)base.SelectCommand; set => base.SelectCommand = value; }
    }
}
