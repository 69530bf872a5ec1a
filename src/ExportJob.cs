/*
 * Runs scheduled work for Quartz in one of two ways, chosen by the name of the trigger that fired.
 * For the SMS trigger, settings come from the local SQL Server Compact CONFIG table. A query then
 * runs over ODBC, and each result row is sent as an HTTP request. For any other trigger, a Crystal
 * Reports file named in the job's data map is loaded and given parameters and database logons from
 * local tables. It is exported to PDF and optionally mailed, and its last-run time is stored and
 * pushed to the main form. Errors are appended to a log file under the user's application data
 * folder.
 */
namespace CrystalDelivery
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;
    using Quartz;
    using System;
    using System.Data;
    using System.Data.Odbc;
    using System.Data.SqlServerCe;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Net.Mail;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    /// <summary>
    /// Implements the Quartz job listener contract with a fixed name and three callbacks that each
    /// return an already completed task, so attaching it adds no behaviour to how jobs run.
    /// </summary>
    public class ReportJobListener : IJobListener
    {
        /// <summary>
        /// Quartz identifies listeners by this name; it is a constant, so every instance reports
        /// the same one.
        /// </summary>
        public virtual string Name
        {
            get
            {
                return "Job";
            }
        }

        public virtual Task JobToBeExecuted(IJobExecutionContext inContext, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.CompletedTask;
        }

        public virtual Task JobExecutionVetoed(IJobExecutionContext inContext, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.CompletedTask;
        }

        public virtual Task JobWasExecuted(IJobExecutionContext inContext, JobExecutionException inException, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Quartz job whose single entry point is Execute; the fields below belong to one instance, so
    /// the converter and the log writer are shared by everything one run does.
    /// </summary>
    internal class ExportJob : IJob
    {
        /// <summary>
        /// Used for every parameter value read from PARAMETER, both for discrete values and for
        /// each end of a range, before the value is handed to the report.
        /// </summary>
        private DynamicConvert timeConvert = new DynamicConvert();
        /// <summary>
        /// Log target for logError: a file named error.log in a CrystalDelivery folder under the
        /// roaming application data path. Each instance of this job gets its own listener on that
        /// same file.
        /// </summary>
        private TextWriterTraceListener td = new TextWriterTraceListener(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CrystalDelivery\error.log");

        /// <summary>
        /// Branches once on the trigger name and runs the whole chosen path inside one try block.
        /// All work is done synchronously, so the task returned is already completed whichever path
        /// ran and whether or not it failed.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                // Only a trigger named exactly trigger_SMS takes the statistics path; every other
                // trigger falls to the report path, which expects the report keys in the job data
                // map.
                if (context.Trigger.Key.Name == "trigger_SMS")
                {
                    SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                    conn.Open();

                    // In SQL LIKE the underscore matches any single character, so this can also
                    // return items such as SMSX; the switch below keeps only the two exact names
                    // and ignores the rest.
                    SqlCeCommand comm = new SqlCeCommand("SELECT config_item, config_value FROM CONFIG WHERE config_item LIKE 'SMS_%'", conn);
                    SqlCeDataReader reader = comm.ExecuteReader();

                    // A setting with no row stays an empty string, and if a name appears twice the
                    // row read later wins.
                    string SMS_Shortcode = "";
                    string SMS_Query = "";

                    while (reader.Read())
                    {
                        string config_item = reader["config_item"].ToString();
                        string config_value = reader["config_value"].ToString();

                        switch (config_item)
                        {
                            case "SMS_Shortcode":
                                SMS_Shortcode = config_value;
                                break;
                            case "SMS_Query":
                                SMS_Query = config_value;
                                break;
                        }
                    }

                    OdbcConnection conu = new OdbcConnection(Properties.Settings.Default.ConnectionStringCS);
                    conu.Open();

                    // The statement to run comes from the SMS_Query setting. The ODBC source
                    // therefore decides how many rows, and so how many requests, one run produces.
                    OdbcCommand comu = new OdbcCommand(SMS_Query, conu);
                    OdbcDataReader readu = comu.ExecuteReader();

                    while (readu.Read())
                    {
                        // Only the first column is used. A null or DBNull value turns into an
                        // empty string, which is replaced by 0.00 so that a total is still sent.
                        string total = readu[0].ToString();

                        if (string.IsNullOrEmpty(total))
                        {
                            total = "0.00";
                        }

                        string postStr = "sc=$1$&total=$2$";
                        // Plain text replacement fills the template: for shortcode AB1 and total
                        // 12.50 the query string becomes sc=AB1&total=12.50.
                        string data = postStr.Replace("$1$", SMS_Shortcode).Replace("$2$", total);

                        WebRequest req = WebRequest.Create("http://stats.example/stats/postdata.php?" + data);
                        // The request goes out as a GET with the values in the query string; the
                        // response body is not read, but the response is closed so its connection
                        // is free for the next row and the next run.
                        req.GetResponse().Close();
                    }

                    conn.Close();
                    conu.Close();
                }
                else
                {
                    // PARAMETER, CONNECTION, EXPORT_DIRECTORY, EMAIL and REPORT rows are matched
                    // on report_id. One connection serves every query below, and it is opened only
                    // after the report file has loaded.
                    SqlCeConnection conn = new SqlCeConnection(Properties.Settings.Default.ConnectionString);

                    //Load the data map and get the report name and source file
                    JobDataMap dataMap = context.JobDetail.JobDataMap;

                    //Load report
                    ReportDocument myReport = new ReportDocument();
                    // These values come from the job data map, so whatever schedules the job must
                    // have stored each of these keys under exactly these names.
                    int reportID = dataMap.GetInt("jobReportID");
                    string reportName = dataMap.GetString("jobReportName");
                    string reportDescription = dataMap.GetString("jobReportDescription");
                    string reportSourceFile = dataMap.GetString("jobReportSourceFile");
                    int reportAllowExport = dataMap.GetInt("jobReportAllowExport");
                    string reportCronFormat = dataMap.GetString("jobReportCronFormat");
                    // The main form travels in the data map under the key Form and is used only at
                    // the very end, to show the new last-run time.
                    frmMain frmAppMain = dataMap["Form"] as frmMain;

                    // Loading happens before the connection opens, so a report file that cannot be
                    // loaded ends the run before any database work.
                    myReport.Load(reportSourceFile);

                    //Open database connection
                    conn.Open();

                    //Get report parameters from database and apply to report if there are any
                    SqlCeCommand commParameter = new SqlCeCommand("SELECT * FROM PARAMETER WHERE report_id=@reportID", conn);
                    commParameter.Parameters.AddWithValue("@reportID", reportID);
                    SqlCeDataReader readerParameter = commParameter.ExecuteReader();
                    ParameterField paramField = new ParameterField();
                    ParameterDiscreteValue paramDiscrete = new ParameterDiscreteValue();
                    // One range object serves every RangeValue row; its start and end are
                    // overwritten for each row before it is passed to the report.
                    ParameterRangeValue paramRange = new ParameterRangeValue();

                    // Rows whose type is neither DiscreteValue nor RangeValue are read but not
                    // applied, and parameter_value2 matters only for ranges.
                    while (readerParameter.Read())
                    {
                        //Read data from database and convert into variables
                        string parameter_type = readerParameter["parameter_type"].ToString();
                        string parameter_name = readerParameter["parameter_name"].ToString();
                        string parameter_value1 = readerParameter["parameter_value1"].ToString();
                        string parameter_value2 = readerParameter["parameter_value2"].ToString();

                        //Check the type of the parameter value
                        if (parameter_type == "DiscreteValue")
                        {
                            //Convert the dynamic value to actual
                            myReport.SetParameterValue(parameter_name, timeConvert.findDynamicValue(parameter_value1));
                        }
                        else if (parameter_type == "RangeValue")
                        {
                            //Convert the dynamic values to actual
                            paramRange.StartValue = timeConvert.findDynamicValue(parameter_value1);
                            paramRange.EndValue = timeConvert.findDynamicValue(parameter_value2);

                            //Set the parameter values of the report
                            myReport.SetParameterValue(parameter_name, paramRange);
                        }
                    }

                    //Get the report connections from the local database and apply them
                    SqlCeCommand commConnection = new SqlCeCommand("SELECT * FROM CONNECTION WHERE report_id=@reportID", conn);
                    commConnection.Parameters.AddWithValue("@reportID", reportID);
                    SqlCeDataReader readerConnection = commConnection.ExecuteReader();

                    // Each connection row is applied to every table in the report. With several
                    // rows, the tables end up using the last row read.
                    while (readerConnection.Read())
                    {
                        //Read data from database and convert into variables
                        string connection_db = readerConnection["connection_db"].ToString();
                        string connection_server = readerConnection["connection_server"].ToString();
                        string connection_username = readerConnection["connection_username"].ToString();
                        string connection_password = readerConnection["connection_password"].ToString();

                        //Store the settings into a variable                                      
                        ConnectionInfo connInfo = new ConnectionInfo();
                        connInfo.DatabaseName = connection_db;
                        connInfo.ServerName = connection_server;
                        connInfo.UserID = connection_username;
                        connInfo.Password = connection_password;

                        //Assign the settings to our report
                        foreach (CrystalDecisions.CrystalReports.Engine.Table table in myReport.Database.Tables)
                        {
                            // The table's logon info is read, changed and applied back, because
                            // ApplyLogOnInfo is what passes the new connection settings to the
                            // report engine.
                            TableLogOnInfo tableLogonInfo = table.LogOnInfo;
                            tableLogonInfo.ConnectionInfo = connInfo;
                            table.ApplyLogOnInfo(tableLogonInfo);
                        }
                    }

                    //Define variable to store export directory (path)
                    int emailAttach = 0;
                    string exportDirectory = "";

                    //If the report is allowed to export get the export directory, filename and extension and export file into that directory
                    if (reportAllowExport == 1)
                    {
                        SqlCeCommand commExportDirectory = new SqlCeCommand("SELECT * FROM EXPORT_DIRECTORY WHERE report_id=@reportID", conn);
                        commExportDirectory.Parameters.AddWithValue("@reportID", reportID);
                        SqlCeDataReader readerExportDirectory = commExportDirectory.ExecuteReader();

                        // Each row is a separate export, written as PDF to that row's path. For
                        // two rows naming a.pdf then b.pdf, both files are created, and b.pdf is
                        // the one later attached.
                        while (readerExportDirectory.Read())
                        {
                            //Read data from database and convert into variables
                            exportDirectory = readerExportDirectory["export_directory_path"].ToString();

                            string email_allow_email = readerExportDirectory["export_allow_email"].ToString();

                            // Only the exact text 1 turns emailing on, and a later row never
                            // clears the flag once set.
                            if(email_allow_email == "1") 
                            {
                                emailAttach = 1;
                            }

                            FileInfo finfo = new FileInfo(exportDirectory);

                            //Defines export options
                            DiskFileDestinationOptions diskFileDestinationOptions = new DiskFileDestinationOptions();
                            PdfRtfWordFormatOptions pdfRtfWordFormatOptions = new PdfRtfWordFormatOptions();

                            //Assign disk file destination options
                            diskFileDestinationOptions.DiskFileName = exportDirectory;

                            //Define export options variable and apply export options to report
                            ExportOptions exportOptions = myReport.ExportOptions;
                            exportOptions.ExportDestinationType = CrystalDecisions.Shared.ExportDestinationType.DiskFile;
                            exportOptions.ExportFormatType = CrystalDecisions.Shared.ExportFormatType.PortableDocFormat;
                            exportOptions.DestinationOptions = diskFileDestinationOptions;
                            exportOptions.FormatOptions = pdfRtfWordFormatOptions;

                            //Export report
                            myReport.Export();
                        }
                    }

                    if (reportAllowExport == 1 && emailAttach == 1)
                    {
                        //Lets email our attachment
                        SqlCeCommand commEmail = new SqlCeCommand("SELECT config_item, config_value FROM CONFIG WHERE config_item LIKE 'SMTP_%'", conn);
                        commEmail.Parameters.AddWithValue("@reportID", reportID);
                        SqlCeDataReader readerEmail = commEmail.ExecuteReader();

                        // TOP (1) limits recipients to a single EMAIL row, so the send loop runs
                        // at most once. With no row, nothing is sent even though the export has
                        // already happened.
                        SqlCeCommand commReceipient = new SqlCeCommand("SELECT TOP (1) * FROM EMAIL WHERE report_id=@reportID", conn);
                        commReceipient.Parameters.AddWithValue("@reportID", reportID);
                        SqlCeDataReader readerReceipient = commReceipient.ExecuteReader();

                        // These defaults apply when a setting has no row: a fixed server name,
                        // port 0, no SSL, a plain-text body and empty credentials.
                        string SMTP_Server = "smtp.gmail.com";
                        int SMTP_Port = 0;
                        bool SMTP_SSL = false;
                        bool SMTP_HTML = false;
                        string SMTP_Username = "";
                        string SMTP_Password = "";

                        while (readerEmail.Read())
                        {
                            //Read data from database and convert into variables
                            string config_item = readerEmail["config_item"].ToString();
                            string config_value = readerEmail["config_value"].ToString();

                            switch (config_item)
                            {
                                case "SMTP_Server":
                                    SMTP_Server = config_value;
                                    break;
                                case "SMTP_Port":
                                    // TryParse sets the port to 0 when the text is not a whole
                                    // number: 587 gives 587, but 587a gives 0.
                                    int.TryParse(config_value, out SMTP_Port);
                                    break;
                                case "SMTP_SSL":
                                    // Only the text 1 switches SSL on; any other value, including
                                    // true, leaves it off, and the HTML flag below follows the
                                    // same rule.
                                    if (config_value == "1")
                                    {
                                        SMTP_SSL = true;
                                    }
                                    else
                                    {
                                        SMTP_SSL = false;
                                    }
                                    break;
                                case "SMTP_HTML":
                                    if (config_value == "1")
                                    {
                                        SMTP_HTML = true;
                                    }
                                    else
                                    {
                                        SMTP_HTML = false;
                                    }
                                    break;
                                case "SMTP_Username":
                                    SMTP_Username = config_value;
                                    break;
                                case "SMTP_Password":
                                    SMTP_Password = config_value;
                                    break;
                            }
                        }

                        while (readerReceipient.Read())
                        {
                            //Read data from database and convert into variables
                            string email_name = readerReceipient["email_name"].ToString();
                            string email_from = readerReceipient["email_from"].ToString();
                            string email_to = readerReceipient["email_to"].ToString();
                            string email_cc = readerReceipient["email_cc"].ToString();
                            string email_bcc = readerReceipient["email_bcc"].ToString();
                            string email_subject = readerReceipient["email_subject"].ToString();
                            string email_message = readerReceipient["email_message"].ToString();

                            MailMessage mailMsg = new MailMessage();

                            //Define to and from within the email message
                            SmtpClient smtp = new SmtpClient(SMTP_Server);
                            mailMsg.From = new MailAddress(email_from);
                            // To, CC and BCC are added as text that the address collection parses,
                            // so one field can hold several comma-separated addresses.
                            mailMsg.To.Add(email_to);
                            // Blank or whitespace-only CC and BCC fields are skipped, because
                            // adding an empty address string to the collection throws.
                            if (!string.IsNullOrEmpty(email_cc) && !string.IsNullOrWhiteSpace(email_cc))
                            {
                                mailMsg.CC.Add(email_cc);
                            }
                            if (!string.IsNullOrEmpty(email_bcc) && !string.IsNullOrWhiteSpace(email_bcc))
                            {
                                mailMsg.Bcc.Add(email_bcc);
                            }
                            mailMsg.Subject = email_subject;
                            mailMsg.Body = email_message;
                            mailMsg.IsBodyHtml = SMTP_HTML;

                            //Add the report as an attachment to the email
                            Attachment att = new Attachment(exportDirectory);
                            // The attached file is the one at exportDirectory, which is the path
                            // from the last export row read.
                            mailMsg.Attachments.Add(att);

                            //Send the message
                            smtp.Port = SMTP_Port;
                            // Port, credentials and SSL come from the SMTP settings read above,
                            // while the server name was fixed when the client was created.
                            smtp.Credentials = new NetworkCredential(SMTP_Username, SMTP_Password);
                            smtp.EnableSsl = SMTP_SSL;
                            try
                            {
                                smtp.Send(mailMsg);
                            }
                            finally
                            {
                                smtp.Dispose();
                                // Disposing the attachment releases its handle on the exported
                                // file, also when the send fails.
                                att.Dispose();
                            }
                        }
                    }

                    // The format gives month and day without leading zeros and a 12-hour clock
                    // with the culture's AM/PM marker. The same string is both stored and shown on
                    // the form, so the two always match.
                    string reportLastRun = DateTime.Now.ToString("M/d/yyyy h:mm:ss tt");

                    // This update runs only after export and email finish without error, because
                    // any exception jumps to the catch; after a failed run the old last-run value
                    // stays.
                    SqlCeCommand commJob = new SqlCeCommand("UPDATE REPORT SET report_last_run=@reportLastRun WHERE report_id=@reportID", conn);
                    commJob.Parameters.AddWithValue("@reportID", reportID);
                    commJob.Parameters.AddWithValue("@reportLastRun", reportLastRun);
                    commJob.ExecuteNonQuery();

                    //Close our database connection
                    conn.Close();
                    //Close our report
                    myReport.Close();

                    //Update Last Run Information for job on main gui form
                    frmAppMain.LastRun(reportID, reportLastRun);
                }
            }
            catch (Exception ex)
            {
                // Any failure in either path ends here and is logged. The exception is not
                // rethrown, so Quartz treats the run as completed.
                logError(ex, "Execute");
                MessageBox.Show("Execute: " + ex.ToString());
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// Reports whether the file can be opened for reading and writing with no sharing. Any
        /// IOException counts as locked, and that includes a missing file, since
        /// FileNotFoundException is an IOException. Other exceptions, such as denied access, pass
        /// out to the caller.
        /// </summary>
        protected virtual bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                //Open the file in access mode for none. Meaning no read, write, etc allowed to open file if locked.
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                // The finally block still runs after this return, but stream is null here, so
                // nothing is closed.
                return true;
            }
            finally
            {
                //Release the file stream appropriately
                if (stream != null)
                    stream.Close();
            }

            //The file is not locked
            return false;
        }

        /// <summary>
        /// Writes one line through the trace listener, using the overload that puts the category
        /// first, then a colon, then the message. The line reads as the timestamp, the method name
        /// and Error, followed by the exception message only, without the stack trace.
        /// </summary>
        public void logError(Exception ex, string method)
        {
            DateTime errorDate = DateTime.Now;
            td.WriteLine(ex.Message, errorDate.ToString("MM/dd/yyyy hh:mm tt") + " " + method + " Error ");
            // Flushing after each entry puts the line into the file at once instead of leaving it
            // in the writer's buffer.
            td.Flush();
        }
    }
}
