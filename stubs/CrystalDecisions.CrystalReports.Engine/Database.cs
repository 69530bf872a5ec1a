// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: the report's tables,
// each keeping the logon the program applies to it so the export can show it.
namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;
    using System.Collections;
    using System.Collections.Generic;

    public class Database
    {
        internal Database()
        {
            Tables = new Tables();
        }

        public Tables Tables { get; private set; }
    }

    public class Tables : IEnumerable
    {
        private List<Table> tables = new List<Table>();

        internal Tables()
        {
        }

        internal void Add(Table table)
        {
            tables.Add(table);
        }

        public IEnumerator GetEnumerator()
        {
            return tables.GetEnumerator();
        }
    }

    public class Table
    {
        private ConnectionInfo logon = new ConnectionInfo();

        internal Table(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>
        /// A copy of the table's current logon; changing it takes effect only through
        /// ApplyLogOnInfo.
        /// </summary>
        public TableLogOnInfo LogOnInfo
        {
            get
            {
                TableLogOnInfo info = new TableLogOnInfo();
                info.ConnectionInfo = Copy(logon);
                return info;
            }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logOnInfo)
        {
            logon = Copy(logOnInfo.ConnectionInfo);
        }

        private static ConnectionInfo Copy(ConnectionInfo source)
        {
            ConnectionInfo copy = new ConnectionInfo();
            copy.ServerName = source.ServerName;
            copy.DatabaseName = source.DatabaseName;
            copy.UserID = source.UserID;
            copy.Password = source.Password;
            return copy;
        }
    }
}
