using System;

namespace Security.Tests
{
    /// <summary>The MariaDB that .ci/run starts and db/load.sh fills; LORLAREX_DB names another database.</summary>
    public static class TestDb
    {
        public const string Server = "127.0.0.1";
        public const string User = "lorlarex";
        public const string Password = "lorlarex";
        public static string Database => Environment.GetEnvironmentVariable("LORLAREX_DB") ?? "lorlarex";
    }
}
