/*
 * Main window of a tray program that keeps a list of Crystal Reports in a local SQL Server Compact
 * database, schedules each one with Quartz, and exports selected reports to PDF and mails them on
 * demand. On Load it claims a named mutex so only one copy runs, points DataDirectory at the
 * CrystalDelivery folder under AppData, fills the grid from the REPORT table, and builds one
 * durable job plus one cron trigger per scheduled report. Jobs are keyed by the report id in group
 * "Reports" and triggers by "trigger_" plus that id; RescheduleScheduleJob and RemoveTrigger
 * rebuild the same keys later, so ids must not change. The toolbar adds a report by reading
 * connections and parameters out of the .rpt file, deletes a report with all its child rows and
 * its trigger, and exports the selected rows. Child forms get this form and read selectedReport or
 * selectedViewReport. Most failures are only written to error.log through logError.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Net.Mail;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Data.SqlServerCe;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Matchers; //KeyMatcher
using Microsoft.Win32;

namespace CrystalDelivery {

    public partial class frmMain : Form {

        /// <summary>
        /// Parameter value texts read from the PARAMETER table pass through findDynamicValue here
        /// before tsbExport_Click hands them to the report.
        /// </summary>
        private DynamicConvert timeConvert = new DynamicConvert();
        /// <summary>
        /// Every logError call writes here and flushes at once, so the log already holds each entry
        /// when the program later ends through Environment.Exit. The folder is the same one Load
        /// sets as DataDirectory.
        /// </summary>
        TextWriterTraceListener td = new TextWriterTraceListener(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CrystalDelivery\error.log");
        DataTable table = new DataTable();

        const string PARAMETER_FIELD_NAME = "StartDate";
        /// <summary>
        /// Set by ShowSettings just before the settings form is created, and read back through
        /// selectedReport.
        /// </summary>
        private int activeReportID;
        /// <summary>
        /// Set by tsbView_Click just before each viewer is created, and read back through
        /// selectedViewReport; each selected row overwrites it in turn.
        /// </summary>
        private int viewReportID;
        private string reportFilepath;
        public bool ReportGrid { // Sets enable/disable on report grid to prevent accidental input
            get {
                return dgvReport.Enabled;
            }
            set {
                dgvReport.Enabled = value;
            }
        }
        public int selectedReport {
            get {
                return activeReportID;
            }
        }
        public int selectedViewReport {
            get {
                return viewReportID;
            }
        }
        public string selectedReportFile {
            get {
                return reportFilepath;
            }
        }
        
        /// <summary>
        /// Static, so the named mutex stays referenced for the life of the process and keeps
        /// marking a running copy.
        /// </summary>
        static Mutex m_Mutex;
        /// <summary>
        /// Becomes true on the first Load and is never reset, which is what makes the start-up
        /// below run once.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Only builds the designer controls; database, scheduler and registry work all wait for
        /// Load.
        /// </summary>
        public frmMain() {
            InitializeComponent();
        }

        [STAThread]

        private void frmMain_Load(object sender, EventArgs e) {
            // True only when this call created the named mutex, that is, when no other process
            // already holds it.
            bool createdNew;

            // Mono raises Load again when it recreates the window handle, as setting
            // ShowInTaskbar does. The start-up runs once per window.
            if (loaded) {
                return;
            }
            loaded = true;

            // initiallyOwned true gives the new mutex to this process at once, so a second copy
            // started later sees createdNew false.
            m_Mutex = new Mutex(true, "MyApplicationMutex", out createdNew);

            if (createdNew) {
                // Must run before the first database call, which is the GetSetting just below, so
                // that the connection resolves its DataDirectory to this folder.
                AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CrystalDelivery");

                // GetSetting returns null when the row is missing or the read fails, so only the
                // exact text "True", as written by sendToTrayOnStartToolStripMenuItem_Click, leads
                // to the tray.
                if(this.GetSetting("TrayOnStart") == "True") {
                    sendToTrayOnStartToolStripMenuItem.Checked = true;
                    // Posted, so the window is sent to the tray once it is shown. Under Mono a
                    // handle recreated inside Load waits for a show that never comes.
                    this.BeginInvoke(new MethodInvoker(SendToTray));
                }
                // Must come before InitiateSchedule, whose report limit counts the grid rows this
                // call adds.
                PopulateDataGrid();
                InitiateSchedule();
                // Brings the Start with Windows checkmark in line with the registry Run value.
                CurrentKeyStatus();
            } else {
                // A second copy shows this warning, disposes its tray icon so no extra icon is
                // left behind, and ends with exit code 1 without touching the database or
                // scheduler.
                MessageBox.Show("CrystalDelivery is already running.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                notifyIcon.Dispose();
                Environment.Exit(1);
            }
        }

        public void LastRun(int reportID, string lastRunTime) { // Updates last run column
            try {
                // Scans the grid for the first row whose colID text equals the id; with no match
                // the grid is left as it is.
                int rowIndexLoc = -1;
                foreach (DataGridViewRow row in dgvReport.Rows) {
                    // Cell 0 is colID, filled with the id text by PopulateDataGrid and
                    // tsbSchedule_Click; a null cell value throws and is only logged.
                    if (row.Cells[0].Value.ToString() == reportID.ToString()) {
                        rowIndexLoc = row.Index;
                        dgvReport.Rows[rowIndexLoc].Cells["colLastExport"].Value = lastRunTime;
                        break;
                    }
                }
            } catch (Exception ex) {
                logError(ex, "LastRun");
            }
        }


        //
        // DATABASE FUNCTIONS
        //


        public void PopulateDataGrid() { // Populates the datagridview
            // Appends one grid row per REPORT record without clearing first, so it is meant for
            // the first fill; RefreshDataGrid clears before reading again.
            try {
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                using (SqlCeCommand mySqlCommand = new SqlCeCommand("SELECT report_id, report_name, report_description, report_cron_format, report_last_run FROM REPORT", mySqlConnection)) {
                    using (SqlCeDataReader mySqlDataReader = mySqlCommand.ExecuteReader()) {
                        while (mySqlDataReader.Read()) {
                            int reportID;
                            // An id that does not parse shows as 0.
                            int.TryParse(mySqlDataReader["report_id"].ToString(), out reportID);
                            string reportName = mySqlDataReader["report_name"].ToString();
                            string reportDescription = mySqlDataReader["report_description"].ToString();
                            string reportCronFormat = mySqlDataReader["report_cron_format"].ToString();
                            string reportLastRun = mySqlDataReader["report_last_run"].ToString();
                            // The placeholder texts are for display only and match those
                            // tsbSchedule_Click uses for a freshly added row.
                            if (reportDescription == "") {
                                reportDescription = "Not Set";
                            }
                            if (reportCronFormat == "") {
                                reportCronFormat = "Not Set";
                            }
                            if (reportLastRun == "") {
                                reportLastRun = "Never";
                            }
                            // Values go in column order: colID, colName, colDescription,
                            // colExportInterval (the cron text) and colLastExport.
                            dgvReport.Rows.Add(reportID.ToString(), reportName, reportDescription, reportCronFormat, reportLastRun);
                        }
                    }
                }
                mySqlConnection.Close();
            } catch (Exception ex) {
                logError(ex, "PopulateDataGrid");
            }
        }
        public void RefreshDataGrid() { // Refreshes the datagridview
            try {
                // Rows are cleared before the read, so a failure partway leaves the grid holding
                // only the rows read so far.
                dgvReport.Rows.Clear();
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                using (SqlCeCommand mySqlCommand = new SqlCeCommand("SELECT report_id, report_name, report_description, report_cron_format, report_last_run FROM REPORT", mySqlConnection)) {
                    using (SqlCeDataReader mySqlDataReader = mySqlCommand.ExecuteReader()) {
                        while (mySqlDataReader.Read()) {
                            int reportID;
                            int.TryParse(mySqlDataReader["report_id"].ToString(), out reportID);
                            string reportName = mySqlDataReader["report_name"].ToString();
                            string reportDescription = mySqlDataReader["report_description"].ToString();
                            string reportCronFormat = mySqlDataReader["report_cron_format"].ToString();
                            string reportLastRun = mySqlDataReader["report_last_run"].ToString();
                            if (reportDescription == "") {
                                reportDescription = "Not Set";
                            }
                            if (reportCronFormat == "") {
                                reportCronFormat = "Not Set";
                            }
                            if (reportLastRun == "") {
                                reportLastRun = "Never";
                            }
                            dgvReport.Rows.Add(reportID.ToString(), reportName, reportDescription, reportCronFormat, reportLastRun);
                        }
                    }
                }
                mySqlConnection.Close();
            } catch (Exception ex) {
                logError(ex, "RefreshDataGrid");
            }
        }

        public void InitiateSchedule() { // Populates Quartz Jobs/Triggers and starts scheduler
            try {
                // Counts the grid rows, so it relies on PopulateDataGrid having run. With seven or
                // more rows it returns before any scheduler is created or started, so no report
                // runs on its own; exactly six passes.
                if (dgvReport.Rows.Count > 6) {
                    MessageBox.Show("Nice try, but this free version is limited to 6 reports.  Remove the additional reports and restart the program.  Please consider buying the unlimited version.");
                    return;
                }
                // The default factory registers its scheduler under Quartz's default name,
                // "DefaultQuartzScheduler", which RescheduleScheduleJob and RemoveTrigger look up.
                // If this method returned early, that lookup finds nothing and those methods end
                // in their catch.
                IScheduler sched = new StdSchedulerFactory().GetScheduler().GetAwaiter().GetResult();
                SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                SqlCeCommand myCommand = new SqlCeCommand("SELECT * FROM REPORT", connection);
                // Reads the SMS settings rows, which decide below whether one extra job is
                // scheduled.
                SqlCeCommand myCommand2 = new SqlCeCommand("SELECT * FROM CONFIG WHERE config_item LIKE 'SMS_%'", connection);
                connection.Open();

                SqlCeDataReader myReader = myCommand.ExecuteReader();
                SqlCeDataReader myReader2 = myCommand2.ExecuteReader();

                // Stays 0 when the SMS_Enabled row is missing or not a number, so the SMS job is
                // added only for the value 1.
                int smsEnabled = 0;
                string smsInterval = "";
                while (myReader2.Read()) {
                    string configItem = myReader2["config_item"].ToString();
                    string configValue = myReader2["config_value"].ToString();
                    switch(configItem) {
                        case "SMS_Enabled":
                            int.TryParse(configValue, out smsEnabled);
                        break;
                        case "SMS_Frequency":
                            smsInterval = configValue;
                        break;
                    }
                }

                // Builds one durable job and one cron trigger per REPORT row that has cron text.
                while (myReader.Read()) {
                    int jobReportId;
                    int.TryParse(myReader["report_id"].ToString(), out jobReportId);
                    string jobReportName = myReader["report_name"].ToString();
                    string jobReportDescription = myReader["report_description"].ToString();
                    string jobReportSourceFile = myReader["report_source_file"].ToString();
                    int jobReportAllowExport;
                    int.TryParse(myReader["report_allow_export"].ToString(), out jobReportAllowExport);
                    string jobReportCronFormat = myReader["report_cron_format"].ToString();
                    // A report added from the toolbar has no cron text until its settings are
                    // saved, and no trigger can be built for it. It is passed over here, and
                    // RescheduleScheduleJob schedules it once its settings are saved.
                    if (jobReportCronFormat == "") {
                        continue;
                    }

                    // The job name is the report id text, so report 12 becomes job "12" in group
                    // "Reports".
                    JobKey jk = new JobKey(jobReportId.ToString(), "Reports");

                    // StoreDurably keeps the job stored even when it has no trigger, for example
                    // after RemoveTrigger unschedules it, and lets AddJob replace it later.
                    IJobDetail job = JobBuilder.Create<ExportJob>()
                        .WithIdentity(jk)
                        .StoreDurably()
                        .Build();

                    // The job data carries a copy of the report row as it stood now;
                    // RescheduleScheduleJob replaces the whole job when the settings change.
                    // "Form" gives the job a reference to this window.
                    job.JobDataMap["jobReportID"] = jobReportId;
                    job.JobDataMap["jobReportName"] = jobReportName;
                    job.JobDataMap["jobReportDescription"] = jobReportDescription;
                    job.JobDataMap["jobReportSourceFile"] = jobReportSourceFile;
                    job.JobDataMap["jobReportAllowExport"] = jobReportAllowExport;
                    job.JobDataMap["jobReportCronFormat"] = jobReportCronFormat;
                    job.JobDataMap["Form"] = this;

                    // WithCronSchedule parses Quartz cron text such as "0 0 8 ? * MON-FRI" (08:00
                    // on weekdays). Text it cannot parse throws into the catch, which stops the
                    // remaining rows from being scheduled and skips sched.Start.
                    ITrigger trigger = TriggerBuilder.Create()
                        .WithIdentity("trigger_" + jobReportId, "Reports")
                        .ForJob(job)
                        .WithCronSchedule(jobReportCronFormat)
                        .Build();

                    // Each report job gets its own listener, matched to this one job key only.
                    IJobListener listener = new ReportJobListener();
                    IMatcher<JobKey> matcher = KeyMatcher<JobKey>.KeyEquals(jk);
                    sched.ListenerManager.AddJobListener(listener, matcher);

                    sched.ScheduleJob(job, trigger).GetAwaiter().GetResult();
                }
                // The SMS job uses the same job type, has the key "SMS" with its trigger in group
                // "SMS", and carries no job data; its cron text comes from SMS_Frequency.
                if(smsEnabled == 1) {
                    IJobDetail job2 = JobBuilder.Create<ExportJob>()
                        .WithIdentity("SMS")
                        .StoreDurably()
                        .Build();

                    ITrigger trigger2 = TriggerBuilder.Create()
                        .WithIdentity("trigger_SMS", "SMS")
                        .ForJob(job2)
                        .WithCronSchedule(smsInterval)
                        .Build();

                    sched.ScheduleJob(job2, trigger2).GetAwaiter().GetResult();
                }

                // Triggers fire only after Start. Jobs added later through RescheduleScheduleJob
                // go straight into the running scheduler.
                sched.Start().GetAwaiter().GetResult();
                connection.Close();
            } catch(Exception ex) {
                logError(ex, "InitiateSchedule");
            }
        }
        /// <summary>
        /// Two paths, chosen by whether trigger "trigger_" plus the id exists. If it does, the job
        /// and trigger are rebuilt from the saved REPORT row and the text arguments go unused, so
        /// the caller must save the settings first. If it does not, as for a report added from the
        /// toolbar, the job is built from the arguments: saving report 5 for the first time creates
        /// job "5" and trigger "trigger_5".
        /// </summary>
        public void RescheduleScheduleJob(int report_id, string newReportName, string newReportDescription, string newReportSourceFile, int newReportAllowExport, string newReportCronFormat) {
            try {
                IScheduler sched = SchedulerRepository.Instance.Lookup("DefaultQuartzScheduler").GetAwaiter().GetResult();
                TriggerKey tk = new TriggerKey("trigger_" + report_id.ToString(), "Reports");

                if (sched.CheckExists(tk).GetAwaiter().GetResult()) {
                    SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                    // TOP (1) with the id means the loop below runs at most once; if the row is
                    // gone, nothing is replaced.
                    SqlCeCommand myCommand = new SqlCeCommand("SELECT TOP (1) * FROM REPORT WHERE report_id=@reportID", connection);
                    myCommand.Parameters.AddWithValue("@reportID", report_id);
                    connection.Open();
                    SqlCeDataReader myReader = myCommand.ExecuteReader();

                    while (myReader.Read()) {
                        int jobReportId;
                        int.TryParse(myReader["report_id"].ToString(), out jobReportId);
                        string jobReportName = myReader["report_name"].ToString();
                        string jobReportDescription = myReader["report_description"].ToString();
                        string jobReportSourceFile = myReader["report_source_file"].ToString();
                        int jobReportAllowExport;
                        int.TryParse(myReader["report_allow_export"].ToString(), out jobReportAllowExport);
                        string jobReportCronFormat = myReader["report_cron_format"].ToString();

                        JobKey jk = new JobKey(jobReportId.ToString(), "Reports");

                        IJobDetail job = JobBuilder.Create<ExportJob>()
                            .WithIdentity(jk)
                            .StoreDurably()
                            .Build();

                        job.JobDataMap["jobReportID"] = jobReportId;
                        job.JobDataMap["jobReportName"] = jobReportName;
                        job.JobDataMap["jobReportDescription"] = jobReportDescription;
                        job.JobDataMap["jobReportSourceFile"] = jobReportSourceFile;
                        job.JobDataMap["jobReportAllowExport"] = jobReportAllowExport;
                        job.JobDataMap["jobReportCronFormat"] = jobReportCronFormat;
                        job.JobDataMap["Form"] = this;


                        // The old trigger is fetched by the same key so that RescheduleJob can
                        // swap it out.
                        ITrigger oldTrigger = sched.GetTrigger(tk).GetAwaiter().GetResult();

                        ITrigger newTrigger = TriggerBuilder.Create()
                            .WithIdentity("trigger_" + jobReportId, "Reports")
                            .ForJob(job)
                            .WithCronSchedule(jobReportCronFormat)
                            .Build();

                        // The rebuilt job replaces the stored durable one, so the next run reads
                        // the new settings. The new trigger carries the same name as the old one,
                        // so later lookups by "trigger_" plus the id still find it.
                        sched.AddJob(job, true).GetAwaiter().GetResult();
                        // RescheduleJob removes the old trigger and stores the new one, and the
                        // next fire time is worked out from the new cron text.
                        sched.RescheduleJob(oldTrigger.Key, newTrigger).GetAwaiter().GetResult();
                    }
                    connection.Close();
                } else {
                    // Also reached for a report that had no cron text at start-up, since
                    // InitiateSchedule passed it over and built no trigger for it.
                    JobKey jk = new JobKey(report_id.ToString(), "Reports");

                    IJobDetail job = JobBuilder.Create<ExportJob>()
                        .WithIdentity(jk)
                        .StoreDurably()
                        .Build();

                    job.JobDataMap["jobReportID"] = report_id;
                    job.JobDataMap["jobReportName"] = newReportName;
                    job.JobDataMap["jobReportDescription"] = newReportDescription;
                    job.JobDataMap["jobReportSourceFile"] = newReportSourceFile;
                    job.JobDataMap["jobReportAllowExport"] = newReportAllowExport;
                    job.JobDataMap["jobReportCronFormat"] = newReportCronFormat;
                    job.JobDataMap["Form"] = this;

                    // Empty or unparsable cron text throws here, which is logged, and the report
                    // stays unscheduled.
                    ITrigger trigger = TriggerBuilder.Create()
                        .WithIdentity("trigger_" + report_id.ToString(), "Reports")
                        .ForJob(job)
                        .WithCronSchedule(newReportCronFormat)
                        .Build();

                    sched.ScheduleJob(job, trigger).GetAwaiter().GetResult();
                }
            } catch(Exception ex) {
                logError(ex, "RescheduleScheduleJob");
            }
        }
        public void RemoveTrigger(int report_id) {
            try {
                IScheduler sched = SchedulerRepository.Instance.Lookup("DefaultQuartzScheduler").GetAwaiter().GetResult();
                TriggerKey tk = new TriggerKey("trigger_" + report_id.ToString(), "Reports");
                // Only the trigger is removed; the durable job stays stored under its id. A
                // trigger that does not exist makes UnscheduleJob return false rather than throw.
                sched.UnscheduleJob(tk).GetAwaiter().GetResult();
            } catch(Exception ex) {
                logError(ex, "RemoveTrigger");
            }
        }
        private void tsbSchedule_Click(object sender, EventArgs e) {
            try {
                // Refuses a seventh report: six rows already present block the add, matching the
                // limit InitiateSchedule checks at start-up.
                if(dgvReport.Rows.Count >= 6) {
                    MessageBox.Show("This free version is limited to 6 reports.  Please consider buying the unlimited version.");
                    return;
                }
                DialogResult result = ofdSelectReport.ShowDialog();
                if (result == DialogResult.OK) {
                    string filePath = ofdSelectReport.FileName;
                    // SafeFileName has no folder part, and the stored name is the text before its
                    // first dot, so "Sales.Q1.rpt" becomes "Sales".
                    string fileName = ofdSelectReport.SafeFileName.ToString();
                    string[] strResults = fileName.Split('.');
                    SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                    SqlCeCommand myCommand = new SqlCeCommand("INSERT INTO REPORT (report_name, report_source_file) VALUES (@reportName, @reportSourceFile)", connection);
                    myCommand.Parameters.AddWithValue("@reportName", strResults[0].ToString());
                    myCommand.Parameters.AddWithValue("@reportSourceFile", filePath.ToString());

                    connection.Open();

                    myCommand.ExecuteNonQuery();
                    // The command is reused with new text; the earlier parameters stay attached,
                    // but this query uses none of them.
                    myCommand.CommandText = "SELECT @@IDENTITY";
                    // @@IDENTITY is kept per connection, so it has to be read on this same open
                    // connection before it is closed, to get the new report's id.
                    int reportID = Convert.ToInt32(myCommand.ExecuteScalar());

                    connection.Close();

                    // Both helpers load the .rpt file again and open their own connections. The
                    // report gets no cron text here, so it stays unscheduled until its settings
                    // are saved.
                    InsertReportConnections(filePath, reportID);
                    InsertReportParameters(filePath, reportID);

                    // The placeholder texts match those PopulateDataGrid shows for empty fields.
                    dgvReport.Rows.Add(reportID.ToString(), strResults[0].ToString(), "Not Set", "Not Set", "Never");
                }
            } catch(Exception ex) {
                logError(ex, "tsbSchedule_Click");
            }
        }
        /// <summary>
        /// Writes one CONNECTION row per data source connection in the report file, taking the
        /// database, server, user id and password as the file gives them. tsbExport_Click later
        /// applies these rows to the report's tables.
        /// </summary>
        public void InsertReportConnections(string report, int report_id) { // Inserts connection information into DB
            try {
                SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                ReportDocument reportDoc = new ReportDocument();
                reportDoc.Load(report);
                int num = reportDoc.DataSourceConnections.Count;

                connection.Open();

                // A report with no data source connections gets no rows.
                for (int i = 0; i < num; i++) {
                    string reportConnectionDB = reportDoc.DataSourceConnections[i].DatabaseName;
                    string reportConnectionServer = reportDoc.DataSourceConnections[i].ServerName;
                    string reportConnectionUsername = reportDoc.DataSourceConnections[i].UserID;
                    string reportConnectionPassword = reportDoc.DataSourceConnections[i].Password;
                    SqlCeCommand myCommand = new SqlCeCommand("INSERT INTO CONNECTION (report_id, connection_db, connection_server, connection_username, connection_password) VALUES (@reportID, @connectionDB, @connectionServer, @connectionUsername, @connectionPassword)", connection);
                    myCommand.Parameters.AddWithValue("@reportID", report_id);
                    myCommand.Parameters.AddWithValue("@connectionDB", reportConnectionDB);
                    myCommand.Parameters.AddWithValue("@connectionServer", reportConnectionServer);
                    myCommand.Parameters.AddWithValue("@connectionUsername", reportConnectionUsername);
                    myCommand.Parameters.AddWithValue("@connectionPassword", reportConnectionPassword);
                    myCommand.ExecuteNonQuery();
                }
                connection.Close();
            } catch (Exception ex) {
                logError(ex, "InsertReportConnections");
            }
        }
        /// <summary>
        /// Only parameters with an empty ReportName are stored; in Crystal Reports that marks a
        /// parameter of the main report rather than of a subreport. Each stored parameter also gets
        /// its discrete default values in PARAMETER_DEFAULT, linked by the new parameter id.
        /// </summary>
        public void InsertReportParameters(string report, int report_id) { // Inserts parameter and default information into DB
            try {
                SqlCeConnection connection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                ReportDocument reportDoc = new ReportDocument();
                reportDoc.Load(report);

                ParameterFieldDefinitions crParameterFieldDefinitions = reportDoc.DataDefinition.ParameterFields;

                connection.Open();
                foreach (ParameterFieldDefinition crParameterFieldDefinition in crParameterFieldDefinitions) {
                    if (crParameterFieldDefinition.ReportName == "") {
                        // Stored as the enum name text, "DiscreteValue" or "RangeValue", which
                        // tsbExport_Click compares against.
                        string reportParameterFieldDiscreteOrRangeKind = crParameterFieldDefinition.DiscreteOrRangeKind.ToString();
                        string reportParameterFieldValueType = crParameterFieldDefinition.ValueType.ToString();
                        string reportParameterFieldName = crParameterFieldDefinition.Name.ToString();

                        SqlCeCommand myCommand = new SqlCeCommand("INSERT INTO PARAMETER (report_id, parameter_type, parameter_value_type, parameter_name) VALUES (@reportID, @parameterType, @parameterValueType, @parameterName)", connection);
                        myCommand.Parameters.AddWithValue("@reportID", report_id);
                        myCommand.Parameters.AddWithValue("@parameterType", reportParameterFieldDiscreteOrRangeKind);
                        myCommand.Parameters.AddWithValue("@parameterValueType", reportParameterFieldValueType);
                        myCommand.Parameters.AddWithValue("@parameterName", reportParameterFieldName);
                        myCommand.ExecuteNonQuery();
                        // Same connection, so @@IDENTITY gives this PARAMETER row's id for the
                        // defaults below.
                        myCommand.CommandText = "SELECT @@IDENTITY";
                        int parameterID = Convert.ToInt32(myCommand.ExecuteScalar());

                        ParameterValues defaultParameterValues = crParameterFieldDefinition.DefaultValues;
                        foreach (ParameterValue defaultParameterValue in defaultParameterValues) {
                            // Range defaults are skipped; only discrete default values are stored.
                            if (defaultParameterValue.Kind == DiscreteOrRangeKind.DiscreteValue) { // Inserts discrete values into default value table
                                ParameterDiscreteValue crDiscreteValue;
                                crDiscreteValue = (ParameterDiscreteValue)defaultParameterValue;
                                string defaultParameterValueString = crDiscreteValue.Value.ToString();
                                // The command is replaced, but parameterID was already read, so
                                // each default row is tied to the right parameter.
                                myCommand = new SqlCeCommand("INSERT INTO PARAMETER_DEFAULT (parameter_id, report_id, parameter_default_value) VALUES (@parameterID, @reportID, @parameterDefaultValue)", connection);
                                myCommand.Parameters.AddWithValue("@parameterID", parameterID);
                                myCommand.Parameters.AddWithValue("@reportID", report_id);
                                myCommand.Parameters.AddWithValue("@parameterDefaultValue", defaultParameterValueString);
                                myCommand.ExecuteNonQuery();
                            }
                        }
                    }
                }
                connection.Close();
            } catch (Exception ex) {
                logError(ex, "InsertReportParameters");

                // Unlike most methods here, this one also shows the error text to the user.
                MessageBox.Show(ex.Message);
            }
        }
        public void DeleteReport(int report_id) { // Deletes a report
            try {
                // Removes the grid row at the current cell. tsbDelete_Click reads the id from the
                // same row.
                dgvReport.Rows.RemoveAt(dgvReport.CurrentCell.RowIndex);
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                SqlCeCommand mySqlCommand = new SqlCeCommand();
                mySqlCommand.Connection = mySqlConnection;
                // One parameter serves every statement below. The child tables are cleared first
                // and REPORT last, each statement running on its own with no transaction.
                mySqlCommand.Parameters.AddWithValue("@reportID", report_id);
                mySqlCommand.CommandText = "DELETE FROM CONNECTION WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = "DELETE FROM PARAMETER_DEFAULT WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = "DELETE FROM PARAMETER WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = "DELETE FROM EMAIL WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = "DELETE FROM EXPORT_DIRECTORY WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlCommand.CommandText = "DELETE FROM REPORT WHERE report_id=@reportID";
                mySqlCommand.ExecuteNonQuery();
                mySqlConnection.Close();
            } catch (Exception ex) {
                logError(ex, "DeleteReport");
                // Shows the whole exception text, stack included, as well as logging it.
                MessageBox.Show("DeleteReport: " + ex.ToString());
            }
        }


        //
        // MENU/TOOLSTRIP FUNCTIONS
        //

        private void dgvReport_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e) {
            // RowIndex is -1 for a header double-click, which is ignored. The grid stays disabled
            // while settings are open; ReportGrid is the public switch that turns it back on.
            if (e.RowIndex >= 0) {
                dgvReport.Enabled = false;
                ShowSettings(e.RowIndex);
            }
        }

        private void ShowSettings(int intRowIndex) {
            try {
                if (intRowIndex >= 0) {
                    // intRowIndex is only checked for being non-negative; the id itself comes from
                    // the first selected cell and is stored before the settings form is built.
                    int.TryParse(dgvReport.SelectedCells[0].Value.ToString(), out activeReportID);
                    frmSettings settings = new frmSettings(this);
                    settings.Show(this);
                }
            } catch (Exception ex) {
                logError(ex, "ShowSettings");
            }
        }

        private void tsbView_Click(object sender, EventArgs e) {
            try {
                int rowIndexLoc = -1;
                int activeReport = 0;

                // Each selected row opens its own viewer, and viewReportID is set just before each
                // one.
                foreach (DataGridViewRow row in dgvReport.SelectedRows) {
                    rowIndexLoc = row.Index;
                    int.TryParse(dgvReport.Rows[rowIndexLoc].Cells["colID"].Value.ToString(), out activeReport);
                    viewReportID = activeReport;
                    ViewReport();
                }
            } catch (Exception ex) {
                logError(ex, "tsbView_Click");
            }
        }
        public void ViewReport() {
            try {
                // The viewer is given this form and shown as owned by it.
                frmReportViewer reportviewer = new frmReportViewer(this);
                reportviewer.Show(this);
            } catch (Exception ex) {
                logError(ex, "ViewReport");
            }
        }
        private void tsbExport_Click(object sender, EventArgs e) {
            try {
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                int rowIndexLoc = -1;
                int activeReport = 0;
                // For each selected row: read its REPORT record, load the .rpt, apply stored
                // parameters and logons, export a PDF for each export directory, optionally send
                // one email, then record the run time. Any exception ends the loop, so the rows
                // after it are not processed.
                foreach (DataGridViewRow row in dgvReport.SelectedRows) {
                    rowIndexLoc = row.Index;
                    int.TryParse(dgvReport.Rows[rowIndexLoc].Cells["colID"].Value.ToString(), out activeReport);
                    ReportDocument crDoc = new ReportDocument();
                    SqlCeCommand myCommand = new SqlCeCommand("SELECT TOP (1) * FROM REPORT WHERE report_id=@reportID", mySqlConnection);
                    myCommand.Parameters.AddWithValue("@reportID", activeReport);
                    SqlCeDataReader myReader = myCommand.ExecuteReader();
                    string reportName = "", reportDescription = "", reportSourceFile = "";
                    int reportAllowExport = 0;
                    // When no REPORT row matches, reportSourceFile stays empty and the Load below
                    // throws into the catch.
                    while (myReader.Read()) {
                        reportName = myReader["report_name"].ToString();
                        reportDescription = myReader["report_description"].ToString();
                        reportSourceFile = myReader["report_source_file"].ToString();
                        int.TryParse(myReader["report_allow_export"].ToString(), out reportAllowExport);
                    }

                    crDoc.Load(reportSourceFile);

                    myCommand = new SqlCeCommand("SELECT * FROM PARAMETER WHERE report_id=@reportID", mySqlConnection); // Sets report parameters
                    myCommand.Parameters.AddWithValue("@reportID", activeReport);
                    myReader = myCommand.ExecuteReader();
                    var pf = new ParameterField();
                    var pv = new ParameterDiscreteValue();
                    var rv = new ParameterRangeValue();
                    while (myReader.Read()) {
                        string parameterType = myReader["parameter_type"].ToString();
                        string parameterName = myReader["parameter_name"].ToString();
                        string parameterValue1 = myReader["parameter_value1"].ToString();
                        string parameterValue2 = myReader["parameter_value2"].ToString();
                        // The type text matches the enum names stored by InsertReportParameters. A
                        // discrete parameter uses value1 only, a range uses value1 as its start
                        // and value2 as its end, and any other type is skipped.
                        if (parameterType == "DiscreteValue") {
                            crDoc.SetParameterValue(parameterName, timeConvert.findDynamicValue(parameterValue1));
                        } else if (parameterType == "RangeValue") {
                            rv.StartValue = timeConvert.findDynamicValue(parameterValue1);
                            rv.EndValue = timeConvert.findDynamicValue(parameterValue2);
                            crDoc.SetParameterValue(parameterName, rv);
                        }
                    }

                    // Each CONNECTION row is applied to every table in the report, so when several
                    // rows exist, the last row read is the one left on every table.
                    myCommand = new SqlCeCommand("SELECT * FROM CONNECTION WHERE report_id=@reportID", mySqlConnection); // Sets report connections
                    myCommand.Parameters.AddWithValue("@reportID", activeReport);
                    myReader = myCommand.ExecuteReader();
                    while (myReader.Read()) {
                        string connectionDB = myReader["connection_db"].ToString();
                        string connectionServer = myReader["connection_server"].ToString();
                        string connectionUsername = myReader["connection_username"].ToString();
                        string connectionPassword = myReader["connection_password"].ToString();

                        var connectionInfo = new ConnectionInfo();
                        connectionInfo.DatabaseName = connectionDB;
                        connectionInfo.ServerName = connectionServer;
                        connectionInfo.UserID = connectionUsername;
                        connectionInfo.Password = connectionPassword;

                        Tables crTables = crDoc.Database.Tables;
                        foreach (Table crTable in crTables) {
                            TableLogOnInfo crTableLogOnInfo = crTable.LogOnInfo;
                            crTableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(crTableLogOnInfo);
                        }
                    }

                    int allowEmail = 0;
                    string filePath = "";
                    // Exports only when report_allow_export is 1. Each EXPORT_DIRECTORY row
                    // exports the whole report again, and export_directory_path is used as the
                    // full output file name.
                    if (reportAllowExport == 1) {
                        myCommand = new SqlCeCommand("SELECT * FROM EXPORT_DIRECTORY WHERE report_id=@reportID", mySqlConnection);
                        myCommand.Parameters.AddWithValue("@reportID", activeReport);
                        myReader = myCommand.ExecuteReader();
                        while (myReader.Read()) {
                            filePath = myReader["export_directory_path"].ToString();
                            string exportEmail = myReader["export_allow_email"].ToString();
                            // One row allowing email is enough to turn email on for this report,
                            // and filePath ends up holding the last row's path, which is the file
                            // that gets attached.
                            if (exportEmail == "1") {
                                allowEmail = 1;
                            }

                            FileInfo theReportFileInfo = new FileInfo(filePath);
                            DiskFileDestinationOptions crDiskFileDestinationOptions = new DiskFileDestinationOptions();
                            PdfRtfWordFormatOptions crPdfFormatOption = new PdfRtfWordFormatOptions();
                            crDiskFileDestinationOptions.DiskFileName = filePath;

                            ExportOptions crExportOptions = crDoc.ExportOptions;
                            crExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                            // Always PDF, whatever extension the stored path has.
                            crExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                            crExportOptions.DestinationOptions = crDiskFileDestinationOptions;
                            crExportOptions.FormatOptions = crPdfFormatOption;

                            crDoc.Export();
                        }
                    }

                    // The email step needs export on, at least one export row allowing email, and
                    // a yes from the user for each selected report, asked by this report's name.
                    if (reportAllowExport == 1 && allowEmail == 1 && MessageBox.Show("Send the \"" + reportName + "\" report email?", "Confirm send", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                        // Mail settings come from CONFIG rows; any item not named in the switch
                        // below is ignored.
                        myCommand = new SqlCeCommand("SELECT config_item, config_value FROM CONFIG WHERE config_item LIKE 'SMTP_%'", mySqlConnection);
                        myCommand.Parameters.AddWithValue("@reportID", activeReport);
                        SqlCeDataReader myReader2 = myCommand.ExecuteReader();

                        SqlCeCommand myCommand2 = new SqlCeCommand("SELECT TOP (1) * FROM EMAIL WHERE report_id=@reportID", mySqlConnection);
                        myCommand2.Parameters.AddWithValue("@reportID", activeReport);
                        SqlCeDataReader myReader3 = myCommand2.ExecuteReader();

                        int smtpPort = 0;
                        // Defaults apply when a row is missing: the host falls back to
                        // smtp.gmail.com, the port stays 0, and SSL and HTML stay off.
                        string smtpHost = "smtp.gmail.com";
                        bool smtpSsl = false, smtpIsHTML = false;
                        string username = "", password = "";

                        while (myReader2.Read()) {
                            string config_item = myReader2["config_item"].ToString();
                            string config_value = myReader2["config_value"].ToString();
                            switch(config_item) {
                                case "SMTP_Server":
                                    smtpHost = config_value;
                                break;

                                case "SMTP_Port":
                                    int.TryParse(config_value, out smtpPort);
                                break;

                                case "SMTP_SSL":
                                    if(config_value == "1") {
                                        smtpSsl = true;
                                    } else {
                                        smtpSsl = false;
                                    }
                                break;

                                case "SMTP_HTML":
                                    if(config_value == "1") {
                                        smtpIsHTML = true;
                                    } else {
                                        smtpIsHTML = false;
                                    }
                                break;

                                case "SMTP_Username":
                                    username = config_value;
                                break;

                                case "SMTP_Password":
                                    password = config_value;
                                break;
                            }
                        }

                        // TOP (1) means at most one email per report; its To, Cc and Bcc texts go
                        // to MailAddressCollection.Add, which accepts comma-separated lists.
                        while (myReader3.Read()) {
                            string emailName = myReader3["email_name"].ToString();
                            string emailFrom = myReader3["email_from"].ToString();
                            string emailTo = myReader3["email_to"].ToString();
                            string emailCc = myReader3["email_cc"].ToString();
                            string emailBcc = myReader3["email_bcc"].ToString();
                            string emailSubject = myReader3["email_subject"].ToString();
                            string emailBody = myReader3["email_message"].ToString();

                            MailMessage email = new MailMessage();
                            SmtpClient smtpServer = new SmtpClient(smtpHost);

                            email.From = new MailAddress(emailFrom);
                            email.To.Add(emailTo);
                            // A cc that is blank or only whitespace is skipped.
                            if (!String.IsNullOrEmpty(emailCc) && !String.IsNullOrWhiteSpace(emailCc)) { // Only grab email cc if it exists in table
                                email.CC.Add(emailCc);
                            }
                            if (!String.IsNullOrEmpty(emailBcc) && !String.IsNullOrWhiteSpace(emailBcc)) { // Only grab email bcc if it exists in table
                                email.Bcc.Add(emailBcc);
                            }
                            email.Subject = emailSubject;
                            email.Body = emailBody;
                            email.IsBodyHtml = smtpIsHTML;
                            Attachment emailAttachment = new Attachment(filePath);
                            email.Attachments.Add(emailAttachment);
                            // Port, credentials and SSL are set on each new client, once per
                            // email.
                            smtpServer.Port = smtpPort;
                            smtpServer.Credentials = new NetworkCredential(username, password);
                            smtpServer.EnableSsl = smtpSsl;
                            try {
                                smtpServer.Send(email);
                            } finally {
                                smtpServer.Dispose();
                                // Disposing the attachment releases its open handle on the
                                // exported file, also when the send fails.
                                emailAttachment.Dispose();
                            }
                        }
                    }

                    // Time text with no leading zeros on month, day or hour and a 12-hour clock
                    // with AM or PM. The same text goes to the database and to the grid. It is
                    // written even when export is off or the email was declined.
                    string currentTime = System.DateTime.Now.ToString("M/d/yyyy h:mm:ss tt");
                    SqlCeCommand myCommand3 = new SqlCeCommand("UPDATE REPORT SET report_last_run=@reportLastRun WHERE report_id=@reportID", mySqlConnection);
                    myCommand3.Parameters.AddWithValue("@reportID", activeReport);
                    myCommand3.Parameters.AddWithValue("@reportLastRun", currentTime);
                    myCommand3.ExecuteNonQuery();
                    crDoc.Close();
                    LastRun(activeReport, currentTime);
                }
                mySqlConnection.Close();
            } catch (Exception ex) {
                logError(ex, "tsbExport_Click");
                // Any failure in the loop ends with this one message, whatever its real cause; the
                // details are in the log.
                MessageBox.Show("You must configure your report connection and parameter information.");
            }
        }

        private void tsbDeliveryMode_Click(object sender, EventArgs e) {
            AutoDeliver();
        }

        private void AutoDeliver() {
            try {
                // CheckOnClick has already flipped Checked by the time Click runs, so this
                // reflects the new state: image 0 ("Start.png") when checked, image 1 ("Stop.png")
                // otherwise.
                if (tsbDeliveryMode.Checked == true) {
                    tsbDeliveryMode.Image = imageList.Images[0];
                } else {
                    tsbDeliveryMode.Image = imageList.Images[1];
                }
            } catch (Exception ex) {
                logError(ex, "AutoDeliver");
            }
        }

        private void frmMain_FormClosed(object sender, FormClosedEventArgs e) {
            // Environment.Exit ends every thread, the scheduler's included, with exit code 1.
            // Disposing the icon first takes it out of the tray right away.
            notifyIcon.Dispose();
            Environment.Exit(1);
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            // Same shutdown as FormClosed: tray icon removed, then the process ends.
            notifyIcon.Dispose();
            Environment.Exit(1);
        }

        private void tsbToTray_Click(object sender, EventArgs e) {
            SendToTray();
        }
        private void SendToTray() {
            // Minimises and hides the taskbar button, leaving only the tray icon. The Load
            // comments explain why the start-up call to this is posted rather than made directly.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;
            notifyIcon.Visible = true;
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e) {
            // Reverses SendToTray; the same pair of settings is used by notifyIconShow_Click.
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }

        private void notifyIconExit_Click(object sender, EventArgs e) {
            notifyIcon.Dispose();
            Environment.Exit(1);
        }

        private void notifyIconShow_Click(object sender, EventArgs e) {
            this.WindowState = FormWindowState.Normal;
            this.ShowInTaskbar = true;
        }

        private void tsbDelete_Click(object sender, EventArgs e) {
            // With no rows there is nothing to delete. The confirmation names the report using
            // colName, cell 1 of the current row.
            if(dgvReport.Rows.Count > 0) {
                int activeReportID;
                // The id comes from the current row, the one DeleteReport removes from the grid,
                // and falls back to 0 if it does not parse.
                int.TryParse(dgvReport.CurrentRow.Cells[0].Value.ToString(), out activeReportID);
                if (MessageBox.Show("Are you sure you want to delete the \"" + dgvReport.CurrentRow.Cells[1].Value + "\" report?", "Confirm delete", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {
                    DeleteReport(activeReportID);
                    // Runs after the database delete; the stored durable job remains under its id,
                    // but with no trigger it no longer fires.
                    RemoveTrigger(activeReportID);
                }
            }
        }

        private void frmMain_FormClosing(object sender, FormClosingEventArgs e) {
            notifyIcon.Dispose();
        }

        private void mailSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            // Modeless and owned by this form, so it stays above it and closes with it.
            frmMailSettings s = new frmMailSettings();
            s.Show(this);
        }
        /// <summary>
        /// Writes the current user's Run value only when it is absent, and sets the checkmark only
        /// when it writes. A missing Run key makes OpenSubKey return null, and the failure is only
        /// logged.
        /// </summary>
        private void AddCurrentKey() {
            try {
                RegistryKey currentUserKey = Registry.CurrentUser;
                RegistryKey K = currentUserKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (K.GetValue("CrystalDelivery") == null) {
                    K.SetValue("CrystalDelivery", Application.ExecutablePath.ToString());
                    startWithWindowsToolStripMenuItem.Checked = true;
                }
            } catch (Exception ex) {
                logError(ex, "AddCurrentKey");
            }
        }
        /// <summary>
        /// Clears the checkmark whether or not the value existed; DeleteValue with false does not
        /// throw when it is already gone.
        /// </summary>
        private void RemoveCurrentKey() {
            try {
                RegistryKey currentUserKey = Registry.CurrentUser;
                RegistryKey K = currentUserKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (K.GetValue("CrystalDelivery") == null) {
                    startWithWindowsToolStripMenuItem.Checked = false;
                } else {
                    K.DeleteValue("CrystalDelivery", false);
                    startWithWindowsToolStripMenuItem.Checked = false;
                }
            } catch (Exception ex) {
                logError(ex, "RemoveCurrentKey");
            }
        }
        /// <summary>
        /// Sets the checkmark from whether the CrystalDelivery Run value exists; used at start-up.
        /// </summary>
        private void CurrentKeyStatus() {
            try {
                RegistryKey currentUserKey = Registry.CurrentUser;
                RegistryKey K = currentUserKey.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                if (K.GetValue("CrystalDelivery") == null) {
                    startWithWindowsToolStripMenuItem.Checked = false;
                } else {
                    startWithWindowsToolStripMenuItem.Checked = true;
                }
            } catch (Exception ex) {
                logError(ex, "CurrentKeyStatus");
            }
        }
        /// <summary>
        /// TraceListener.WriteLine(message, category) writes the category, a colon, then the
        /// message, so an entry reads like "&lt;date&gt; &lt;time&gt; PopulateDataGrid Error :
        /// &lt;message&gt;". Only the message is kept, not the stack.
        /// </summary>
        public void logError(Exception ex, string method) {
            DateTime d = DateTime.Now;
            td.WriteLine(ex.Message, d.ToString(@"MM/dd/yyyy hh:mm tt") + ' ' + method + " Error ");
            td.Flush();
        }

        private void errorLogToolStripMenuItem_Click(object sender, EventArgs e) {
            frmErrorLog i = new frmErrorLog();
            i.Show();
        }

        private void startWithWindowsToolStripMenuItem_Click(object sender, EventArgs e) {
            // This item has no CheckOnClick, so Checked still holds the old state: unchecked means
            // add the Run value, checked means remove it.
            if (startWithWindowsToolStripMenuItem.Checked == false) {
                AddCurrentKey();
            } else if (startWithWindowsToolStripMenuItem.Checked == true) {
                RemoveCurrentKey();
            }
        }
        /// <summary>
        /// Returns the first value stored for the item, or null when there is no row or the read
        /// fails; callers compare the result as text.
        /// </summary>
        public string GetSetting(string configItem) {
            try {
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                SqlCeCommand myCommand = new SqlCeCommand("SELECT TOP(1) config_value FROM CONFIG WHERE config_item=@configItem", mySqlConnection);
                myCommand.Parameters.AddWithValue("@configItem", configItem);
                SqlCeDataReader myReader = myCommand.ExecuteReader();

                while (myReader.Read()) {
                    string configValue = myReader["config_value"].ToString();
                    // The connection is closed before the early return so the first row's value
                    // can be handed back.
                    mySqlConnection.Close();
                    return configValue;
                }
                mySqlConnection.Close();
                return null;
            } catch(Exception ex) {
                logError(ex, "GetSetting: " + configItem);
                return null;
            }
        }
        /// <summary>
        /// Only updates an existing row; for an item with no CONFIG row nothing is written and no
        /// error is raised.
        /// </summary>
        public void SetSetting(string configItem, string configValue) {
            try {
                SqlCeConnection mySqlConnection = new SqlCeConnection(Properties.Settings.Default.ConnectionString);
                mySqlConnection.Open();
                SqlCeCommand myCommand = new SqlCeCommand("UPDATE CONFIG SET config_value=@configValue WHERE config_item=@configItem", mySqlConnection);
                myCommand.Parameters.AddWithValue("@configItem", configItem);
                myCommand.Parameters.AddWithValue("@configValue", configValue);
                myCommand.ExecuteNonQuery();
                mySqlConnection.Close();
            } catch(Exception ex) {
                logError(ex, "SetSetting: " + configItem);
            }
        }
        private void sendToTrayOnStartToolStripMenuItem_Click(object sender, EventArgs e) {
            // The item has no CheckOnClick, so this handler flips the checkmark itself and stores
            // the "True" or "False" text that Load compares against.
            if(sendToTrayOnStartToolStripMenuItem.Checked == false) {
                sendToTrayOnStartToolStripMenuItem.Checked = true;
                this.SetSetting("TrayOnStart", "True");
            } else if(sendToTrayOnStartToolStripMenuItem.Checked == true) {
                sendToTrayOnStartToolStripMenuItem.Checked = false;
                this.SetSetting("TrayOnStart", "False");
            }
        }

        private void twilioSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            frmTwilioSettings t = new frmTwilioSettings();
            t.Show(this);
        }

        private void miscSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            frmMiscSettings m = new frmMiscSettings();
            m.Show(this);
        }

        private void websiteToolStripMenuItem_Click(object sender, EventArgs e) {
            // Opens the product web page with the shell's default handler.
            Process.Start("http://www.vendor-site.example");
        }
    }
}
