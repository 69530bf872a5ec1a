// Stand-in for SQL Server Compact (System.Data.SqlServerCe): SqlCeCommand runs its SQL on SQLite
// through Mono.Data.Sqlite, turning the two T-SQL forms SQLite lacks (SELECT TOP (n) and
// @@IDENTITY) into SQLite's own.
namespace System.Data.SqlServerCe
{
    using Mono.Data.Sqlite;
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public class SqlCeCommand : IDisposable
    {
        private static readonly Regex TopClause = new Regex(@"^\s*SELECT\s+TOP\s*\(\s*(\d+)\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex Identity = new Regex(@"@@IDENTITY\b", RegexOptions.IgnoreCase);
        private static readonly Regex ParameterReference = new Regex(@"@\w+");

        public SqlCeCommand()
        {
            Parameters = new SqlCeParameterCollection();
        }

        public SqlCeCommand(string commandText, SqlCeConnection connection)
            : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public SqlCeConnection Connection { get; set; }

        public string CommandText { get; set; }

        /// <summary>
        /// Kept across changes of CommandText; each run binds only the ones its SQL names.
        /// </summary>
        public SqlCeParameterCollection Parameters { get; private set; }

        public SqlCeDataReader ExecuteReader()
        {
            SqliteCommand command = CreateSqliteCommand();
            return new SqlCeDataReader(command, command.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        public object ExecuteScalar()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            // SELECT @@IDENTITY gives the id of this connection's last insert.
            string sql = Identity.Replace(CommandText, "last_insert_rowid()");

            // SELECT TOP (n) ... becomes SELECT ... LIMIT n.
            Match top = TopClause.Match(sql);
            if (top.Success)
            {
                sql = "SELECT" + sql.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            }

            SqliteCommand command = new SqliteCommand(sql, Connection.Sqlite);

            // A parameter the statement does not name is left out rather than bound.
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match reference in ParameterReference.Matches(sql))
            {
                used.Add(reference.Value);
            }
            foreach (SqlCeParameter parameter in Parameters)
            {
                if (used.Contains(parameter.ParameterName))
                {
                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
                }
            }

            return command;
        }
    }
}
