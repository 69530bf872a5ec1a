// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: the data source
// connections as the plain-text .rpt holds them.
namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;
    using System.Collections.Generic;

    public class DataSourceConnections
    {
        private List<ConnectionInfo> connections = new List<ConnectionInfo>();

        internal DataSourceConnections()
        {
        }

        public int Count
        {
            get
            {
                return connections.Count;
            }
        }

        public ConnectionInfo this[int index]
        {
            get
            {
                return connections[index];
            }
        }

        internal void Add(ConnectionInfo connection)
        {
            connections.Add(connection);
        }
    }
}
