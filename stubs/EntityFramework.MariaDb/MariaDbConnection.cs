// Stand-in: the ADO.NET side of an EF6 provider for MariaDB, over MySqlConnector. It takes the SQL Server
// connection string that the code builds (SqlConnectionStringBuilder) and opens a MariaDB connection in
// sql_mode='MSSQL'. Readers are read to the end at once, so several may be open on one connection, as the
// code's MultipleActiveResultSets asks.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace EntityFramework.MariaDb
{
    /// <summary>
    /// Factory, connection, transaction, command and reader wrap MySqlConnector objects so EF6 sees
    /// SQL Server provider types, and each command hands back a reader whose rows were all read in
    /// advance; CreateConnectionStringBuilder returns a plain DbConnectionStringBuilder, where
    /// SqlClientFactory returns a SqlConnectionStringBuilder.
    /// </summary>
    public sealed class MariaDbProviderFactory : DbProviderFactory
    {
        public static readonly MariaDbProviderFactory Instance = new MariaDbProviderFactory();

        public override DbConnection CreateConnection() => new MariaDbConnection();
        public override DbCommand CreateCommand() => new MariaDbCommand();
        public override DbParameter CreateParameter() => new MySqlParameter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }

    public sealed class MariaDbConnection : DbConnection
    {
        private string connectionString = "";
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public MariaDbConnection()
        {
            Inner.StateChange += (sender, e) => OnStateChange(e);
        }

        /// <summary>Keeps the SQL Server form that was given; the MariaDB connection gets its translation.</summary>
        public override string ConnectionString
        {
            get => connectionString;
            set
            {
                connectionString = value ?? "";
                Inner.ConnectionString = ToMySql(connectionString);
            }
        }

        /// <summary>Data Source (host[,port]), Initial Catalog, User ID, Password of a SqlClient string as MySqlConnector options.</summary>
        internal static string ToMySql(string sqlServer)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = sqlServer };
            var b = new MySqlConnectionStringBuilder();
            foreach (string key in given.Keys)
            {
                var value = Convert.ToString(given[key]);
                // Keys other than the four named in the summary are dropped without error here,
                // whereas SqlConnection throws ArgumentException on a keyword it does not support.
                switch (key.ToLowerInvariant().Replace(" ", ""))
                {
                    case "datasource":
                        var parts = value.Split(',');
                        b.Server = parts[0].Trim();
                        if (parts.Length > 1) b.Port = uint.Parse(parts[1].Trim());
                        break;
                    case "initialcatalog": b.Database = value; break;
                    case "userid": b.UserID = value; break;
                    case "password": b.Password = value; break;
                }
            }
            b.CharacterSet = "utf8mb4";
            return b.ConnectionString;
        }

        public override string Database => Inner.Database;
        public override string DataSource => Inner.DataSource;
        public override string ServerVersion => Inner.ServerVersion;
        public override ConnectionState State => Inner.State;
        protected override DbProviderFactory DbProviderFactory => MariaDbProviderFactory.Instance;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);
        public override void Close() => Inner.Close();

        public override void Open()
        {
            Inner.Open();
            using (var cmd = Inner.CreateCommand())
            {
                cmd.CommandText = "SET sql_mode='MSSQL'";
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// An Unspecified level becomes RepeatableRead in this stub, whereas SqlConnection begins a
        /// transaction as ReadCommitted when no level is given.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
            => new MariaDbTransaction(this, Inner.BeginTransaction(isolationLevel == IsolationLevel.Unspecified ? IsolationLevel.RepeatableRead : isolationLevel));

        protected override DbCommand CreateDbCommand() => new MariaDbCommand { Connection = this };

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class MariaDbTransaction : DbTransaction
    {
        private readonly MariaDbConnection connection;
        internal readonly MySqlTransaction Inner;

        internal MariaDbTransaction(MariaDbConnection connection, MySqlTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class MariaDbCommand : DbCommand, ICloneable
    {
        private readonly MySqlCommand inner = new MySqlCommand();
        private MariaDbConnection connection;
        private MariaDbTransaction transaction;

        public override string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public override int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public override CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        protected override DbParameterCollection DbParameterCollection => inner.Parameters;

        protected override DbConnection DbConnection
        {
            get => connection;
            set
            {
                connection = (MariaDbConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get => transaction;
            set
            {
                transaction = (MariaDbTransaction)value;
                inner.Transaction = transaction?.Inner;
            }
        }

        public override void Cancel() => inner.Cancel();
        public override int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public override object ExecuteScalar() => inner.ExecuteScalar();
        /// <summary>
        /// Prepare does nothing here, while SqlCommand.Prepare creates a prepared version of the
        /// command on the server.
        /// </summary>
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        /// <summary>
        /// The behavior argument is ignored, so flags such as CloseConnection, SequentialAccess or
        /// SingleRow have no effect, unlike SqlCommand, which honors them.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            using (var reader = inner.ExecuteReader())
                return new BufferedDataReader(reader);
        }

        public object Clone()
        {
            var copy = new MariaDbCommand
            {
                CommandText = CommandText,
                CommandType = CommandType,
                CommandTimeout = CommandTimeout,
                Connection = connection,
                Transaction = transaction,
            };
            foreach (MySqlParameter p in inner.Parameters)
                copy.inner.Parameters.Add(p.Clone());
            return copy;
        }
    }

    /// <summary>All rows of every result set, read before the MariaDB reader closes.</summary>
    internal sealed class BufferedDataReader : DbDataReader
    {
        private sealed class ResultSet
        {
            public string[] Names;
            public Type[] Types;
            public List<object[]> Rows = new List<object[]>();
        }

        private readonly List<ResultSet> sets = new List<ResultSet>();
        private readonly int recordsAffected;
        private int setIndex;
        private int rowIndex = -1;
        private bool closed;

        public BufferedDataReader(DbDataReader reader)
        {
            do
            {
                if (reader.FieldCount == 0) continue;
                var set = new ResultSet { Names = new string[reader.FieldCount], Types = new Type[reader.FieldCount] };
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    set.Names[i] = reader.GetName(i);
                    set.Types[i] = reader.GetFieldType(i);
                }
                while (reader.Read())
                {
                    var row = new object[reader.FieldCount];
                    reader.GetValues(row);
                    set.Rows.Add(row);
                }
                sets.Add(set);
            } while (reader.NextResult());
            recordsAffected = reader.RecordsAffected;
        }

        private ResultSet Set => setIndex < sets.Count ? sets[setIndex] : null;
        private object[] Row => Set.Rows[rowIndex];

        public override int FieldCount => Set?.Names.Length ?? 0;
        public override bool HasRows => Set != null && Set.Rows.Count > 0;
        public override bool IsClosed => closed;
        public override int RecordsAffected => recordsAffected;
        public override int Depth => 0;
        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));

        public override bool Read() => Set != null && ++rowIndex < Set.Rows.Count;

        public override bool NextResult()
        {
            setIndex++;
            rowIndex = -1;
            return Set != null;
        }

        public override void Close() => closed = true;
        public override string GetName(int ordinal) => Set.Names[ordinal];
        public override Type GetFieldType(int ordinal) => Set.Types[ordinal];
        public override string GetDataTypeName(int ordinal) => Set.Types[ordinal].Name;
        /// <summary>
        /// A name that is not found gives -1 in this stub, while SqlDataReader.GetOrdinal throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override int GetOrdinal(string name) => Array.FindIndex(Set.Names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
        public override object GetValue(int ordinal) => Row[ordinal];
        public override bool IsDBNull(int ordinal) => Row[ordinal] is DBNull;

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            Array.Copy(Row, values, n);
            return n;
        }

        // MariaDB gives BIGINT for COUNT, DOUBLE or DECIMAL for sums and the like: values are converted to the
        // type that the model asks for.
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(Row[ordinal]);
        public override byte GetByte(int ordinal) => Convert.ToByte(Row[ordinal]);
        public override char GetChar(int ordinal) => Convert.ToChar(Row[ordinal]);
        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(Row[ordinal]);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(Row[ordinal]);
        public override double GetDouble(int ordinal) => Convert.ToDouble(Row[ordinal]);
        public override float GetFloat(int ordinal) => Convert.ToSingle(Row[ordinal]);
        public override Guid GetGuid(int ordinal) => Row[ordinal] is Guid g ? g : Guid.Parse(Convert.ToString(Row[ordinal]));
        public override short GetInt16(int ordinal) => Convert.ToInt16(Row[ordinal]);
        public override int GetInt32(int ordinal) => Convert.ToInt32(Row[ordinal]);
        public override long GetInt64(int ordinal) => Convert.ToInt64(Row[ordinal]);
        public override string GetString(int ordinal) => Convert.ToString(Row[ordinal]);

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            var data = (byte[])Row[ordinal];
            if (buffer == null) return data.Length;
            int n = (int)Math.Min(length, data.Length - dataOffset);
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            var data = GetString(ordinal).ToCharArray();
            if (buffer == null) return data.Length;
            int n = (int)Math.Min(length, data.Length - dataOffset);
            Array.Copy(data, dataOffset, buffer, bufferOffset, n);
            return n;
        }

        public override System.Collections.IEnumerator GetEnumerator() => new DbEnumerator(this);
    }
}
