// Stand-in for SQL Server Compact (System.Data.SqlServerCe): the parameters of a SqlCeCommand,
// handed on to SQLite through Mono.Data.Sqlite when the command runs.
namespace System.Data.SqlServerCe
{
    using System.Collections;
    using System.Collections.Generic;

    public class SqlCeParameter
    {
        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; private set; }

        public object Value { get; set; }
    }

    public class SqlCeParameterCollection : IEnumerable
    {
        private List<SqlCeParameter> parameters = new List<SqlCeParameter>();

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            SqlCeParameter parameter = new SqlCeParameter(parameterName, value);
            parameters.Add(parameter);
            return parameter;
        }

        public IEnumerator GetEnumerator()
        {
            return parameters.GetEnumerator();
        }
    }
}
