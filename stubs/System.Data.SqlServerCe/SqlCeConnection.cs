// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeConnection opens the .sdf file
// named in the connection string and hands the work on to SQLite through Mono.Data.Sqlite.
namespace System.Data.SqlServerCe
{
    using Mono.Data.Sqlite;
    using System;
    using System.Data.Common;
    using System.IO;

    public class SqlCeConnection : IDisposable
    {
        private string connectionString;

        public SqlCeConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// The SQLite connection behind this one, set while it is open.
        /// </summary>
        internal SqliteConnection Sqlite { get; private set; }

        /// <summary>
        /// Resolves |DataDirectory| and opens the file in WAL mode, so that readers left open do
        /// not block writes from other connections. A missing file is refused, as SQL Server
        /// Compact refuses it, instead of SQLite creating an empty one.
        /// </summary>
        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            string path = (string)builder["Data Source"];

            string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? AppDomain.CurrentDomain.BaseDirectory;
            // SQLite opens the file itself, past Mono's path mapping, so backslashes from Windows
            // style paths are turned into slashes here.
            path = path.Replace("|DataDirectory|", dataDirectory).Replace('\\', '/');

            if (!File.Exists(path))
            {
                throw new FileNotFoundException("The database file cannot be found: " + path, path);
            }

            SqliteConnection sqlite = new SqliteConnection("Data Source=" + path + ";Journal Mode=WAL");
            sqlite.Open();
            Sqlite = sqlite;
        }

        public void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
