// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: ReportDocument reads a
// plain-text .rpt (Key=value lines: Title, Table, Connection, Parameter) instead of a real report,
// takes parameter values and table logons, and exports a one-page PDF listing what it was given.
namespace CrystalDecisions.CrystalReports.Engine
{
    using CrystalDecisions.Shared;
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class ReportDocument
    {
        private string title = "";
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public ReportDocument()
        {
            Database = new Database();
            DataDefinition = new DataDefinition();
            DataSourceConnections = new DataSourceConnections();
            ExportOptions = new ExportOptions();
        }

        public Database Database { get; private set; }

        public DataDefinition DataDefinition { get; private set; }

        public DataSourceConnections DataSourceConnections { get; private set; }

        public ExportOptions ExportOptions { get; private set; }

        /// <summary>
        /// Lines are Title=text, Table=name, Connection=server;database;user;password and
        /// Parameter=name;kind;value type;defaults separated by |, a range as a..b[;subreport].
        /// </summary>
        public void Load(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Load report failed: " + path + " was not found.", path);
            }

            foreach (string line in File.ReadAllLines(path))
            {
                int equals = line.IndexOf('=');
                if (equals < 0)
                {
                    continue;
                }
                string key = line.Substring(0, equals).Trim();
                string value = line.Substring(equals + 1);

                switch (key)
                {
                    case "Title":
                        title = value;
                        break;
                    case "Table":
                        Database.Tables.Add(new Table(value));
                        break;
                    case "Connection":
                        string[] logon = value.Split(';');
                        ConnectionInfo connection = new ConnectionInfo();
                        connection.ServerName = logon[0];
                        connection.DatabaseName = logon[1];
                        connection.UserID = logon[2];
                        connection.Password = logon[3];
                        DataSourceConnections.Add(connection);
                        break;
                    case "Parameter":
                        DataDefinition.ParameterFields.Add(ReadParameter(value));
                        break;
                }
            }
        }

        /// <summary>
        /// Nothing stays open after Load, so there is nothing to release.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// A range is copied now, since callers reuse one ParameterRangeValue for several
        /// parameters.
        /// </summary>
        public void SetParameterValue(string name, object value)
        {
            if (FindMainParameter(name) == null)
            {
                throw new ArgumentException("The report has no parameter named " + name + ".");
            }

            ParameterRangeValue range = value as ParameterRangeValue;
            if (range != null)
            {
                ParameterRangeValue copy = new ParameterRangeValue();
                copy.StartValue = range.StartValue;
                copy.EndValue = range.EndValue;
                value = copy;
            }
            values[name] = value;
        }

        public void Export()
        {
            string[] lines = GetLines();
            // Export here always writes a one-page PDF of the GetLines text and reads only
            // DiskFileDestinationOptions.DiskFileName, whereas Crystal Reports exports by the
            // format and destination types set in ExportOptions.
            DiskFileDestinationOptions destination = (DiskFileDestinationOptions)ExportOptions.DestinationOptions;
            PdfFile.Write(destination.DiskFileName, lines);
        }

        /// <summary>
        /// What the export and the viewer show: the title, each main-report parameter's value and
        /// each table's applied logon. Throws if a main-report parameter has no value.
        /// </summary>
        internal string[] GetLines()
        {
            List<string> lines = new List<string>();
            lines.Add(title);

            foreach (ParameterFieldDefinition parameter in DataDefinition.ParameterFields)
            {
                if (parameter.ReportName != "")
                {
                    continue;
                }

                object value;
                values.TryGetValue(parameter.Name, out value);
                ParameterRangeValue range = value as ParameterRangeValue;
                if (range != null)
                {
                    if (IsEmpty(range.StartValue) || IsEmpty(range.EndValue))
                    {
                        // A plain Exception is thrown here, while Crystal Reports reports missing
                        // parameter values with a ParameterFieldException.
                        throw new Exception("Missing parameter values.");
                    }
                    lines.Add(parameter.Name + ": " + Format(range.StartValue) + " - " + Format(range.EndValue));
                }
                else
                {
                    if (IsEmpty(value))
                    {
                        throw new Exception("Missing parameter values.");
                    }
                    lines.Add(parameter.Name + ": " + Format(value));
                }
            }

            foreach (Table table in Database.Tables)
            {
                ConnectionInfo logon = table.LogOnInfo.ConnectionInfo;
                lines.Add(table.Name + ": " + logon.ServerName + " / " + logon.DatabaseName + " / " + logon.UserID);
            }

            return lines.ToArray();
        }

        private static ParameterFieldDefinition ReadParameter(string text)
        {
            string[] fields = text.Split(';');
            ParameterValues defaults = new ParameterValues();
            if (fields.Length > 3)
            {
                foreach (string item in fields[3].Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    int dots = item.IndexOf("..", StringComparison.Ordinal);
                    if (dots >= 0)
                    {
                        ParameterRangeValue range = new ParameterRangeValue();
                        range.StartValue = item.Substring(0, dots);
                        range.EndValue = item.Substring(dots + 2);
                        defaults.Add(range);
                    }
                    else
                    {
                        ParameterDiscreteValue discrete = new ParameterDiscreteValue();
                        discrete.Value = item;
                        defaults.Add(discrete);
                    }
                }
            }

            return new ParameterFieldDefinition(
                fields[0],
                fields.Length > 4 ? fields[4] : "",
                (DiscreteOrRangeKind)Enum.Parse(typeof(DiscreteOrRangeKind), fields[1]),
                (FieldValueType)Enum.Parse(typeof(FieldValueType), fields[2]),
                defaults);
        }

        private ParameterFieldDefinition FindMainParameter(string name)
        {
            foreach (ParameterFieldDefinition parameter in DataDefinition.ParameterFields)
            {
                if (parameter.ReportName == "" && parameter.Name == name)
                {
                    return parameter;
                }
            }
            return null;
        }

        private static bool IsEmpty(object value)
        {
            return value == null || (value is string && (string)value == "");
        }

        private static string Format(object value)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToShortDateString();
            }
            return value.ToString();
        }
    }
}
