// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeDataReader reads the rows of a
// query that Mono.Data.Sqlite runs on SQLite.
namespace System.Data.SqlServerCe
{
    using Mono.Data.Sqlite;
    using System;

    public class SqlCeDataReader : IDisposable
    {
        private SqliteCommand command;
        private SqliteDataReader reader;

        internal SqlCeDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        /// <summary>
        /// A NULL column comes back as DBNull, whose ToString() is "".
        /// </summary>
        public object this[string name]
        {
            get
            {
                return reader[name];
            }
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            reader.Dispose();
            command.Dispose();
        }
    }
}
