// Stand-in for System.Data.OleDb's data reader over the Jet 4.0 provider, reading a Mono.Data.Sqlite result.
// Jet has no 64-bit integers: SQLite's Int64 (keys, COUNT, MAX) comes back as Int32; a DATE cell that does
// not hold a date reads as DBNull.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly OleDbConnection connection;
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;
        private readonly bool closeConnection;

        internal OleDbDataReader(OleDbConnection connection, SqliteCommand command, SqliteDataReader reader, bool closeConnection)
        {
            this.connection = connection;
            this.command = command;
            this.reader = reader;
            this.closeConnection = closeConnection;
            connection.Readers.Add(this);
        }

        public override bool Read()
        {
            try { return reader.Read(); }
            catch (Exception e) when (OleDbException.Foreign(e)) { throw OleDbException.From(e); }
        }

        public override object GetValue(int ordinal)
        {
            object value;
            try { value = reader.GetValue(ordinal); }
            catch (FormatException) { return DBNull.Value; }
            return value is long l ? (object)checked((int)l) : value;
        }

        public override Type GetFieldType(int ordinal)
        {
            Type t = reader.GetFieldType(ordinal);
            return t == typeof(long) ? typeof(int) : t;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schema = reader.GetSchemaTable();
            schema.Columns["DataType"].ReadOnly = false;
            foreach (DataRow row in schema.Rows)
                if ((Type)row["DataType"] == typeof(long)) row["DataType"] = typeof(int);
            return schema;
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override void Close()
        {
            if (reader.IsClosed) return;
            reader.Close();
            command.Dispose();
            connection.Readers.Remove(this);
            if (closeConnection) connection.Close();
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => reader.Depth;
        public override int FieldCount => reader.FieldCount;
        public override bool HasRows => reader.HasRows;
        public override bool IsClosed => reader.IsClosed;
        public override int RecordsAffected => reader.RecordsAffected;
        public override bool NextResult() => reader.NextResult();
        public override string GetName(int ordinal) => reader.GetName(ordinal);
        public override int GetOrdinal(string name) => reader.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => reader.GetDataTypeName(ordinal);
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override bool IsDBNull(int ordinal) => GetValue(ordinal) is DBNull;
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));
        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));
        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));
        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));
        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));
        public override Guid GetGuid(int ordinal) => reader.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));
        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));
        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));
        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal));
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
    }
}
