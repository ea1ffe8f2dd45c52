using System;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Lorlarex.Data
{
    /// <summary>
    /// The host's database session: the server, database and login the dialogs work on. Every
    /// connection it opens runs in sql_mode MSSQL, so the T-SQL of the dialogs runs unchanged.
    /// </summary>
    public partial class DbSession
    {
        private static DbSession current;
        private readonly string connectionString;

        /// <summary>
        /// Opens the session for a login, reads its program user and makes it the current session.
        /// </summary>
        public DbSession(string server, string database, string user, string password)
        {
            Server = server;
            Database = database;
            connectionString = new MySqlConnectionStringBuilder
            {
                Server = server,
                Database = database,
                UserID = user,
                Password = password,
                CharacterSet = "utf8mb4"
            }.ConnectionString;

            using (MySqlConnection connection = OpenConnection())
            using (MySqlCommand command = new MySqlCommand("select [UserID], [IsAdmin] from [tjdUsers] where [LoginName] = @login", connection))
            {
                command.Parameters.AddWithValue("@login", user);
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        throw new InvalidOperationException("No program user for the login " + user + ".");
                    UserID = reader.GetInt32(0);
                    IsAdmin = reader.GetBoolean(1);
                }
            }
            current = this;
        }

        public static DbSession GetDbSession()
        {
            return current;
        }

        public string Server { get; }

        public string Database { get; }

        /// <summary>The program user (tjdUsers) of the session's login.</summary>
        internal int UserID { get; }

        public static bool IsAdmin { get; private set; }

        /// <summary>
        /// Licence state. Nothing here holds or grants a licence, so the session answers as an
        /// unlicensed copy: limited and expired.
        /// </summary>
        public static bool IsLimited
        {
            get { return true; }
        }

        public static bool IsExpired
        {
            get { return true; }
        }

        /// <summary>Opens a connection in sql_mode MSSQL.</summary>
        internal MySqlConnection OpenConnection()
        {
            MySqlConnection connection = new MySqlConnection(connectionString);
            connection.Open();
            using (MySqlCommand command = new MySqlCommand("SET sql_mode='MSSQL'", connection))
            {
                command.ExecuteNonQuery();
            }
            return connection;
        }

        /// <summary>
        /// Runs a query on a connection of its own, which closes with the reader.
        /// </summary>
        public DbDataReader GetReader(string sqlString)
        {
            MySqlConnection connection = OpenConnection();
            MySqlCommand command = new MySqlCommand(sqlString, connection);
            return command.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>A shared setting (tjdDatabasePublicData) as text; "" when it is not set.</summary>
        public string GetDataFromDPD(int dataID)
        {
            return Scalar("select coalesce([Description], cast([Value] as char)) from [tjdDatabasePublicData] where [DataID] = @id", dataID, null);
        }

        /// <summary>A setting of the session's user (tjdDatabaseUserData), else the user default.</summary>
        public string GetDataFromDUD(int dataID)
        {
            return Scalar("select [Value] from [tjdDatabaseUserData] where [DataID] = @id and [UserID] in (@user, 0) order by [UserID] desc limit 1", dataID, UserID);
        }

        /// <summary>The company's currency code (shared setting 3).</summary>
        public string GetDefaultCurrency()
        {
            return GetDataFromDPD(3);
        }

        /// <summary>Recounts the stock reservation of a store document, 0 for all.</summary>
        public void StoreDocRepair(int storeDocID)
        {
            Execute("call StoreDocRepair(@id)", command => command.Parameters.AddWithValue("@id", storeDocID));
        }

        /// <summary>Locks and unlocks the financial documents by the stored block date.</summary>
        public void DatabasePublicData_RefreshDataLock()
        {
            Execute("call DatabasePublicData_RefreshDataLock()", command => { });
        }

        internal void Execute(string sql, Action<MySqlCommand> setParameters)
        {
            using (MySqlConnection connection = OpenConnection())
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                setParameters(command);
                command.ExecuteNonQuery();
            }
        }

        private string Scalar(string sql, int dataID, int? userID)
        {
            using (MySqlConnection connection = OpenConnection())
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@id", dataID);
                command.Parameters.AddWithValue("@user", userID);
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? "" : value.ToString();
            }
        }

        /// <summary>Fills a table from a query.</summary>
        internal void Fill(DataTable table, string sql)
        {
            using (MySqlConnection connection = OpenConnection())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter(sql, connection))
            {
                adapter.Fill(table);
            }
        }
    }
}
