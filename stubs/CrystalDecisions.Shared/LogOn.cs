// Stand-in for SAP Crystal Reports' CrystalDecisions.Shared: the logon types the program reads
// from and applies to the report engine stand-in's tables and data source connections.
namespace CrystalDecisions.Shared
{
    public class ConnectionInfo
    {
        public string DatabaseName { get; set; }

        public string ServerName { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; }
    }
}
