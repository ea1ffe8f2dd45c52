using System;
using System.Collections.Generic;
using MySqlConnector;

namespace Security.Tests
{
    /// <summary>The MariaDB that .ci/run starts and db/load.sh fills; LORLAREX_DB names another database.</summary>
    public static class TestDb
    {
        public const string Server = "127.0.0.1";
        public const string User = "lorlarex";
        public const string Password = "lorlarex";
        public static string Database => Environment.GetEnvironmentVariable("LORLAREX_DB") ?? "lorlarex";

        /// <summary>Runs the SQL; gives the first column of each row it returns (null for NULL).</summary>
        public static List<string> Sql(string sql)
        {
            var builder = new MySqlConnectionStringBuilder { Server = Server, Database = Database, UserID = User, Password = Password };
            var result = new List<string>();
            using (var connection = new MySqlConnection(builder.ConnectionString))
            using (var command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        result.Add(reader.IsDBNull(0) ? null : reader.GetValue(0).ToString());
            }
            return result;
        }
    }
}
