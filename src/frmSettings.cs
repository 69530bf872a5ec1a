/*
 * Edits the stored settings of one scheduled report, chosen by the parent form's selectedReport
 * id, in a SQL Server Compact database. On Load, GetReportSettings fills five tabs from the
 * REPORT, PARAMETER (with PARAMETER_DEFAULT), CONNECTION, EXPORT_DIRECTORY and EMAIL tables. On
 * closing, SetReportSettings writes the controls back. The parent then reschedules the job from
 * the schedule values that setSchedule cached in private fields, and refreshes its grid. Export
 * directories are the exception: the folder buttons insert and delete those rows at once rather
 * than at close. Each loader and saver catches its own exceptions and passes them to the parent's
 * logError, so one failing step does not stop the steps after it.
 */
using System;
using System.Data.SqlServerCe;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using GvS.Controls;

namespace CrystalDelivery
{
    /// <summary>
    /// A settings dialog that is bound to its parent frmMain for the lifetime of the form; each
    /// database method opens its own connection from the application's ConnectionString setting.
    /// </summary>
    public class frmSettings : Form
    {
        /// <summary>
        /// A dictionary whose values are lists, so several items can be kept under one key;
        /// duplicate items under a key are kept in insertion order.
        /// </summary>
        public class MultiDimDictList<K, T> : Dictionary<K, List<T>>
        {
            /// <summary>
            /// Creates the key's list on first use, so callers never need to check for the key
            /// themselves.
            /// </summary>
            public void Add(K key, T addObject)
            {
                if (!ContainsKey(key))
                {
                    // A List<T> argument does not convert to T, so this call binds to the
                    // dictionary's own Add(K, List<T>) and does not recurse.
                    Add(key, new List<T>());
                }

                this[key].Add(addObject);
            }
        }
        
        /// <summary>
        /// The owning main form, which supplies selectedReport, logError, RescheduleScheduleJob,
        /// RefreshDataGrid and ReportGrid; Load and FormClosing dereference it, so it must be set
        /// by the constructor.
        /// </summary>
        private frmMain m_Parent = null;
        /// <summary>
        /// Schedule values cached by setSchedule and read by FormClosing for RescheduleScheduleJob;
        /// allow-export is held as 1 or 0, starting at 1.
        /// </summary>
        private int reportAllowExport = 1;
        private string reportSourceFile = "";
        private string reportName = "";
        private string reportDescription = "";
        private string reportCronFormat = "";

        public frmSettings(frmMain p_Parent)
        {
            InitializeComponent();
            // Assigned after InitializeComponent but before the form is shown, so m_Parent is
            // available by the time the Load handler runs.
            m_Parent = p_Parent;
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
                // Populates every tab before any grid events that depend on the rows can fire for
                // user edits.
                GetReportSettings(m_Parent.selectedReport);
                // Preselects the first dynamic type so the Value Start and Value End buttons have
                // a selection to work with.
                cbxDynamicType.SelectedIndex = 0;
        }

        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
              // Saving happens first, so the database already holds the edited values when the
              // parent reschedules and refreshes.
              SetReportSettings(m_Parent.selectedReport);
              // The schedule values come from the fields setSchedule just filled, not from a fresh
              // read of the database.
              m_Parent.RescheduleScheduleJob(m_Parent.selectedReport, reportName, reportDescription, reportSourceFile, reportAllowExport, reportCronFormat);
              m_Parent.RefreshDataGrid();
              // Sets the parent's ReportGrid flag to true, as the last step after its grid has
              // been refreshed.
              m_Parent.ReportGrid = true;
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmSettings_FormClosing");
            }
        }

        //////////////////////////////////////////////////////////////////////////////
        // FUNCTIONS
        //////////////////////////////////////////////////////////////////////////////

        public void GetReportSettings(int report_id)
        {
            try
            {
                // Each getter catches its own exceptions, so a failure in one, such as parameters,
                // still lets connections, directories and email load.
                getSchedule(report_id);
                getParameters(report_id);
                getConnections(report_id);
                getDirectories(report_id);
                getEmail(report_id);
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "GetReportSettings");
            }
        }

        /// <summary>
        /// The query is TOP (1), so the loop body runs at most once; if no row exists, the controls
        /// keep their designer text, for example "Never Exported".
        /// </summary>
        public void getSchedule(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("SELECT TOP (1) report_name, report_description, report_source_file, report_allow_export, report_cron_format, report_last_run FROM REPORT WHERE report_id=@reportID", conn);
                cmd.Parameters.AddWithValue("@reportID", report_id);
                conn.Open();
                SqlCeDataReader sr = cmd.ExecuteReader();

                while (sr.Read())
                {
                    txtSourceReport.Text = sr["report_source_file"].ToString();
                    txtReportName.Text = sr["report_name"].ToString();
                    txtReportDescription.Text = sr["report_description"].ToString();
                    txtCronFormat.Text = sr["report_cron_format"].ToString();
                    // A null report_last_run converts through ToString to an empty string, which
                    // blanks the label.
                    lblLastExport.Text = sr["report_last_run"].ToString();
                    string allowExport = sr["report_allow_export"].ToString();
                    // Only the exact string "1" checks the box; 0, null or any other value leaves
                    // it unchecked, mirroring the 1/0 that setSchedule writes.
                    if (allowExport == "1") { cbAllowExport.Checked = true; } else { cbAllowExport.Checked = false; }
                }
                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "getSchedule");
            }
        }

        /// <summary>
        /// Adds one grid row per PARAMETER row and fills the Start and End combo cells with that
        /// parameter's PARAMETER_DEFAULT values plus its stored values. The combo items are per
        /// cell, so each parameter has its own list.
        /// </summary>
        public void getParameters(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("SELECT parameter_id, parameter_type, parameter_name, parameter_value1, parameter_value2 FROM PARAMETER WHERE report_id=@reportID", conn);
                cmd.Parameters.AddWithValue("@reportID", report_id);
                conn.Open();
                SqlCeDataReader sr = cmd.ExecuteReader();
                // Tracks the index of the row just added; this relies on the grid being empty at
                // load and on AllowUserToAddRows being false, so row x is always the new row.
                Int32 x = 0;

                while (sr.Read())
                {
                    Int32 id;
                    Int32.TryParse(sr["parameter_id"].ToString(), out id);
                    string type = sr["parameter_type"].ToString();
                    string name = sr["parameter_name"].ToString();
                    string value1 = sr["parameter_value1"].ToString();
                    string value2 = sr["parameter_value2"].ToString();

                    // Runs a second reader on the same open connection while the outer reader is
                    // still positioned on its row.
                    SqlCeCommand cmd2 = new SqlCeCommand("SELECT parameter_default_id, parameter_id, parameter_default_value FROM PARAMETER_DEFAULT WHERE parameter_id=@parameterID", conn);
                    cmd2.Parameters.AddWithValue("@parameterID", id);
                    SqlCeDataReader sr2 = cmd2.ExecuteReader();

                    // The array order must match the grid's columns: hidden ID, Type, Name, Start,
                    // End.
                    dgvParameterList.Rows.Add(new object[] { id, type, name, value1, value2 });

                    // Columns 3 and 4 are the combo columns colStart and colEnd; the casts depend
                    // on that column order.
                    DataGridViewComboBoxCell c1 = (DataGridViewComboBoxCell)dgvParameterList.Rows[x].Cells[3];
                    DataGridViewComboBoxCell c2 = (DataGridViewComboBoxCell)dgvParameterList.Rows[x].Cells[4];

                    Int32 found1 = 0;
                    Int32 found2 = 0;

                    while (sr2.Read())
                    {
                        string defaultValue = sr2["parameter_default_value"].ToString();
                        // found1 and found2 mark that the stored start and end values are already
                        // among the defaults.
                        if (value1 == defaultValue) { found1 = 1; }
                        if (value2 == defaultValue) { found2 = 1; }
                        c1.Items.Add(defaultValue);

                        // Only range parameters get choices in the End cell; other types leave it
                        // without default items.
                        if (type == "RangeValue")
                        {
                            c2.Items.Add(defaultValue);
                        }
                    }
                    // Closes the inner reader before the next outer row, so a new
                    // PARAMETER_DEFAULT command can run on the same connection.
                    sr2.Close();

                    // A combo cell whose value is missing from its Items raises DataError, so a
                    // stored value that is not a default is appended. For example, defaults A and
                    // B with a stored value C give the items A, B, C.
                    if (found1 == 0) { c1.Items.Add(value1); }
                    // The End value is added only for range parameters; other rows never show a
                    // stored End choice.
                    if (found2 == 0 && type == "RangeValue") { c2.Items.Add(value2); }

                    if (type != "RangeValue")
                    {
                        // Locks End for non-range rows; CellFormatting shades this cell and
                        // btnValEnd_Click refuses to write to it.
                        dgvParameterList[4, x].ReadOnly = true;
                    }

                    x = x + 1;

                }
                conn.Close();

            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "getParameters");
                // Unlike the other getters, this one also shows the full exception text to the
                // user.
                MessageBox.Show("getParameters: " + ex.ToString());
            }
        }

        /// <summary>
        /// Fills the connections grid with one row per CONNECTION row for the report, in the column
        /// order ID, database, server, user, password.
        /// </summary>
        public void getConnections(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("SELECT connection_id, connection_db, connection_server, connection_username, connection_password FROM CONNECTION WHERE report_id=@reportID", conn);
                cmd.Parameters.AddWithValue("@reportID", report_id);
                conn.Open();
                SqlCeDataReader sr = cmd.ExecuteReader();
                Int32 x = 0;

                while (sr.Read())
                {
                    Int32 id;
                    Int32.TryParse(sr["connection_id"].ToString(), out id);
                    string db = sr["connection_db"].ToString();
                    string server = sr["connection_server"].ToString();
                    string username = sr["connection_username"].ToString();
                    string password = sr["connection_password"].ToString();
                    dgvConnections.Rows.Add(new object[] { id, db, server, username, password });
                    x = x + 1;
                }
                conn.Close();

            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "getConnections");
            }
        }

        /// <summary>
        /// Loads the report's export targets; export_allow_email "1" becomes a checked Email File
        /// box, and any other value, including null, leaves it unchecked.
        /// </summary>
        public void getDirectories(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("SELECT export_directory_id, export_directory_path, export_allow_email FROM EXPORT_DIRECTORY WHERE report_id=@reportID", conn);
                cmd.Parameters.AddWithValue("@reportID", report_id);
                conn.Open();
                SqlCeDataReader sr = cmd.ExecuteReader();

                while (sr.Read())
                {
                    Int32 id;
                    Int32.TryParse(sr["export_directory_id"].ToString(), out id);
                    string dir = sr["export_directory_path"].ToString();
                    string email = sr["export_allow_email"].ToString();
                    Boolean allow;
                    if (email == "1") { allow = true; } else { allow = false; }

                    // The hidden ID in column 0 is what setDirectories and DeleteExportDirectory
                    // later use to address the database row.
                    dgvExportDirectories.Rows.Add(new object[] { id, dir, allow });
                }
                conn.Close();

            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "getDirectories");
            }
        }

        /// <summary>
        /// Reads at most one EMAIL row into the Export Email tab; when the report has none, the
        /// fields stay empty and setEmail inserts a row at save time.
        /// </summary>
        public void getEmail(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand("SELECT TOP (1) email_id, email_name, email_from, email_to, email_cc, email_bcc, email_subject, email_message FROM EMAIL WHERE report_id=@reportID", conn);
                cmd.Parameters.AddWithValue("@reportID", report_id);
                conn.Open();
                SqlCeDataReader sr = cmd.ExecuteReader();
                
                while (sr.Read())
                {
                    Int32 email_id;
                    Int32.TryParse(sr["email_id"].ToString(), out email_id);
                    string email_name = sr["email_name"].ToString();
                    string from = sr["email_from"].ToString();
                    string to = sr["email_to"].ToString();
                    string cc = sr["email_cc"].ToString();
                    string bcc = sr["email_bcc"].ToString();
                    string subject = sr["email_subject"].ToString();
                    string message = sr["email_message"].ToString();

                    txtEmailName.Text = email_name;
                    txtEmailFrom.Text = from;
                    txtEmailTo.Text = to;
                    txtEmailCC.Text = cc;
                    txtEmailBCC.Text = bcc;
                    txtEmailSubject.Text = subject;
                    // The HTML editor's Text holds the message body, which setEmail writes back
                    // unchanged.
                    htmlEmailMessage.Text = message;
                }
                conn.Close();

            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "getEmail");
            }
        }

        public void SetReportSettings(int report_id)
        {
            try
            {
              // The savers run in the same order as the getters, and each catches its own errors,
              // so a failed schedule save does not block the saving of parameters or email.
              setSchedule(report_id);
              setParameters(report_id);
              setConnections(report_id);
              setDirectories(report_id);
              setEmail(report_id);
            }
            catch(Exception e)
            {
              m_Parent.logError(e, "SetReportSettings");
            }
        }

        /// <summary>
        /// Copies the schedule fields into the cached fields first, then updates REPORT only when
        /// the name is not blank. When it is blank, a message is shown and the row is left as it
        /// was. The cached text still goes to RescheduleScheduleJob, and the close still proceeds.
        /// </summary>
        public void setSchedule(int report_id)
        {
            try
            {
                reportSourceFile = txtSourceReport.Text;
                reportName = txtReportName.Text;
                reportDescription = txtReportDescription.Text;
                reportCronFormat = txtCronFormat.Text;

                // IsNullOrWhiteSpace also rejects null and empty strings, so a name such as three
                // spaces is refused as well.
                if (!String.IsNullOrEmpty(reportName) && !String.IsNullOrWhiteSpace(reportName))
                {
                    // The checkbox is stored as 1 or 0, which getSchedule reads back by comparing
                    // with "1".
                    if (cbAllowExport.Checked) { reportAllowExport = 1; } else { reportAllowExport = 0; }

                    SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                    SqlCeCommand cmd = new SqlCeCommand(
                        "UPDATE REPORT " +
                        "SET report_name=@reportName, " +
                        "report_description=@reportDescription, " +
                        "report_source_file=@reportSourceFile, " +
                        "report_allow_export=@reportAllowExport, " +
                        "report_cron_format=@reportCronFormat " +
                        "WHERE report_id=@reportID", conn);

                    cmd.Parameters.AddWithValue("@reportID", report_id);
                    cmd.Parameters.AddWithValue("@reportName", reportName);
                    cmd.Parameters.AddWithValue("@reportDescription", reportDescription);
                    cmd.Parameters.AddWithValue("@reportSourceFile", reportSourceFile);
                    cmd.Parameters.AddWithValue("@reportAllowExport", reportAllowExport);
                    cmd.Parameters.AddWithValue("@reportCronFormat", reportCronFormat);

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
                }
                else
                {
                    MessageBox.Show("Report Name is Required");
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "setSchedule");
            }
        }

        /// <summary>
        /// Opens one connection for all rows and issues one UPDATE per grid row, keyed by report_id
        /// and the hidden parameter_id. Rows are only updated, never inserted, because the grid
        /// allows no new rows.
        /// </summary>
        public void setParameters(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                conn.Open();

                foreach (DataGridViewRow row in dgvParameterList.Rows)
                {
                    Int32 id;
                    // If the ID does not parse, id stays 0 and the UPDATE matches a parameter_id
                    // of 0.
                    Int32.TryParse(row.Cells[0].Value.ToString(), out id);
                    string value1 = (row.Cells[3].Value == null) ? string.Empty : row.Cells[3].Value.ToString(); // Couldnt convert dbnull to string and it crashed
                    // A non-range row whose End cell was never set saves an empty string as
                    // parameter_value2.
                    string value2 = (row.Cells[4].Value == null) ? string.Empty : row.Cells[4].Value.ToString();

                    SqlCeCommand cmd = new SqlCeCommand(
                        "UPDATE PARAMETER " +
                        "SET " +
                        "parameter_value1=@parameterValue1, " +
                        "parameter_value2=@parameterValue2 " +
                        "WHERE report_id=@reportID AND parameter_id=@parameterID", conn);

                    cmd.Parameters.AddWithValue("@reportID", report_id);
                    cmd.Parameters.AddWithValue("@parameterID", id);
                    cmd.Parameters.AddWithValue("@parameterValue1", value1);
                    cmd.Parameters.AddWithValue("@parameterValue2", value2);
                    cmd.ExecuteNonQuery();

                }
                
                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "setParameters");
            }
        }

        /// <summary>
        /// Writes every connections row back with one UPDATE each on a single open connection; null
        /// cells are saved as empty strings.
        /// </summary>
        public void setConnections(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                conn.Open();

                foreach (DataGridViewRow row in dgvConnections.Rows)
                {
                    Int32 id;
                    Int32.TryParse(row.Cells[0].Value.ToString(), out id);
                    string db = (row.Cells[1].Value == null) ? string.Empty : row.Cells[1].Value.ToString();
                    string server = (row.Cells[2].Value == null) ? string.Empty : row.Cells[2].Value.ToString();
                    string username = (row.Cells[3].Value == null) ? string.Empty : row.Cells[3].Value.ToString();
                    string password = (row.Cells[4].Value == null) ? string.Empty : row.Cells[4].Value.ToString();

                    SqlCeCommand cmd = new SqlCeCommand(
                        "UPDATE CONNECTION " +
                        "SET " +
                        "connection_db=@connectionDB, " +
                        "connection_server=@connectionServer, " +
                        "connection_username=@connectionUsername, " +
                        "connection_password=@connectionPassword " +
                        "WHERE report_id=@reportID AND connection_id=@connectionID", conn);

                    cmd.Parameters.AddWithValue("@reportID", report_id);
                    cmd.Parameters.AddWithValue("@connectionID", id);
                    cmd.Parameters.AddWithValue("@connectionDB", db);
                    cmd.Parameters.AddWithValue("@connectionServer", server);
                    cmd.Parameters.AddWithValue("@connectionUsername", username);
                    cmd.Parameters.AddWithValue("@connectionPassword", password);
                    cmd.ExecuteNonQuery();
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "setConnections");
            }
        }

        /// <summary>
        /// Writes each export directory's path and Email File flag back to its existing
        /// EXPORT_DIRECTORY row.
        /// </summary>
        public void setDirectories(int report_id)
        {
            try
            {
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                conn.Open();

                foreach (DataGridViewRow row in dgvExportDirectories.Rows)
                {
                    Int32 id;
                    Int32.TryParse(row.Cells[0].Value.ToString(), out id);
                    string dir = (row.Cells[1].Value == null) ? string.Empty : row.Cells[1].Value.ToString();
                    Int32 email;
                    // A checked box gives 1, and an unchecked or never-set box gives 0, matching
                    // the "1" test in getDirectories.
                    if (row.Cells[2].Value != null) { if (Convert.ToBoolean(row.Cells[2].Value)) { email = 1; } else { email = 0; } } else { email = 0; }

                    SqlCeCommand cmd = new SqlCeCommand(
                        "UPDATE EXPORT_DIRECTORY " +
                        "SET " +
                        "export_directory_path=@exportDirectoryPath, " +
                        "export_allow_email=@exportAllowEmail " +
                        "WHERE report_id=@reportID AND export_directory_id=@exportDirectoryID", conn);

                    cmd.Parameters.AddWithValue("@reportID", report_id);
                    cmd.Parameters.AddWithValue("@exportDirectoryID", id);
                    cmd.Parameters.AddWithValue("@exportDirectoryPath", dir);
                    cmd.Parameters.AddWithValue("@exportAllowEmail", email);
                    cmd.ExecuteNonQuery();
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "setDirectories");
            }
        }

        /// <summary>
        /// Saves the email tab as an upsert on the report's EMAIL row, keyed only by report_id.
        /// </summary>
        public void setEmail(int report_id)
        {
            try
            {
                string email_name = txtEmailName.Text;
                string from = txtEmailFrom.Text;
                string to = txtEmailTo.Text;
                string cc = txtEmailCC.Text;
                string bcc = txtEmailBCC.Text;
                string subject = txtEmailSubject.Text;
                string message = htmlEmailMessage.Text;
                
                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                SqlCeCommand cmd = new SqlCeCommand(
                    "UPDATE EMAIL " +
                    "SET " +
                    "email_name=@emailName, " + 
                    "email_from=@emailFrom, " +
                    "email_to=@emailTo, " +
                    "email_cc=@emailCC, " +
                    "email_bcc=@emailBCC, " +
                    "email_subject=@emailSubject, " +
                    "email_message=@emailMessage " +
                    "WHERE report_id=@reportID", conn);

                cmd.Parameters.AddWithValue("@reportID", report_id);
                cmd.Parameters.AddWithValue("@emailName", email_name);
                cmd.Parameters.AddWithValue("@emailFrom", from);
                cmd.Parameters.AddWithValue("@emailTo", to);
                cmd.Parameters.AddWithValue("@emailCC", cc);
                cmd.Parameters.AddWithValue("@emailBCC", bcc);
                cmd.Parameters.AddWithValue("@emailSubject", subject);
                cmd.Parameters.AddWithValue("@emailMessage", message);
                
                conn.Open();
                // Reports how many EMAIL rows matched this report, which decides whether an insert
                // is needed.
                int rowsAffected = cmd.ExecuteNonQuery();

                // Zero affected rows means the report has no EMAIL row yet, so the same values are
                // inserted. For example, a new report saves once with an INSERT, and later saves
                // take the UPDATE path.
                if (rowsAffected == 0) {
                    SqlCeCommand cmd2 = new SqlCeCommand("INSERT INTO EMAIL (report_id, email_name, email_from, email_to, email_cc, email_bcc, email_subject, email_message) VALUES (@reportID, @emailName, @emailFrom, @emailTo, @emailCC, @emailBCC, @emailSubject, @emailMessage)", conn);
                    cmd2.Parameters.AddWithValue("@reportID", report_id);
                    cmd2.Parameters.AddWithValue("@emailName", email_name);
                    cmd2.Parameters.AddWithValue("@emailFrom", from);
                    cmd2.Parameters.AddWithValue("@emailTo", to);
                    cmd2.Parameters.AddWithValue("@emailCC", cc);
                    cmd2.Parameters.AddWithValue("@emailBCC", bcc);
                    cmd2.Parameters.AddWithValue("@emailSubject", subject);
                    cmd2.Parameters.AddWithValue("@emailMessage", message);
                    
                    cmd2.ExecuteNonQuery();
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "setEmail");
            }
        }

        /// <summary>
        /// Removes the grid's current row, then deletes the database row whose id the caller
        /// passes; the caller must read that id from the same current row. The DELETE is keyed only
        /// by export_directory_id, not by report.
        /// </summary>
        public void DeleteExportDirectory(Int32 directory_id)
        {
            try
            {
                // The grid row goes first; if the database delete then throws, the row is already
                // gone from the grid but remains in the table until the form is reopened.
                dgvExportDirectories.Rows.RemoveAt(dgvExportDirectories.CurrentCell.RowIndex);

                SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString);
                conn.Open();

                SqlCeCommand cmd = new SqlCeCommand();
                cmd.Connection = conn;
                cmd.Parameters.AddWithValue("@exportDirectoryID", directory_id);
                cmd.CommandText = "DELETE FROM EXPORT_DIRECTORY WHERE export_directory_id=@exportDirectoryID";
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "DeleteExportDirectory");
            }
        }

        private void btnSourceReport_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is filtered to .rpt files.
                DialogResult result = ofdSourceReport.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string filename = ofdSourceReport.FileName;
                    string safeFilename = ofdSourceReport.SafeFileName.ToString();
                    string[] reportFilename = safeFilename.Split('.');
                    // The full path, not just the file name, is what lands in the text box and is
                    // later saved as report_source_file.
                    txtSourceReport.Text = filename;
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "btnSourceReport_Click");
            }
        }

        /// <summary>
        /// Adds an export target immediately. The path comes from a SaveFileDialog filtered to PDF,
        /// so it is a file path and not a bare folder. It is inserted with email off, and the new
        /// identity is read back so the grid row carries a real ID.
        /// </summary>
        private void btnSelectFolder_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult result = sfdSelectFolder.ShowDialog();

                if (result == DialogResult.OK)
                {
                    string dir = sfdSelectFolder.FileName.ToString();
                    Int32 new_id = 0;

                    using (SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString))
                    {
                        SqlCeCommand cmd = new SqlCeCommand("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@reportID, @exportDirectoryPath, @exportAllowEmail)", conn);
                        // The report id is passed as a string; SQL Server Compact converts it when
                        // it binds the report_id column.
                        cmd.Parameters.AddWithValue("@reportID", m_Parent.selectedReport.ToString());
                        cmd.Parameters.AddWithValue("@exportDirectoryPath", dir);
                        cmd.Parameters.AddWithValue("@exportAllowEmail", "0");
                        conn.Open();
                        cmd.ExecuteNonQuery();
                        // @@IDENTITY is read on the same open connection right after the INSERT,
                        // so it returns the id that insert generated; the command keeps its old
                        // parameters, but the new text does not refer to them.
                        cmd.CommandText = "SELECT @@IDENTITY";
                        new_id = Convert.ToInt32(cmd.ExecuteScalar());
                        conn.Close();
                    }

                    // The grid row is added only after both commands succeed; if either throws,
                    // the catch logs the error and the grid is left unchanged.
                    dgvExportDirectories.Rows.Add(new Object[] { new_id, dir, false });
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "btnSelectFolder_Click");
            }
        }

        private void btnDeleteFolder_Click(object sender, EventArgs e)
        {
            // The id is read from the current row, the one DeleteExportDirectory removes from the
            // grid, before confirmation is asked, and nothing is removed when the user answers No.
            if (dgvExportDirectories.Rows.Count > 0)
            {
                Int32 directory_id;
                // If the cell does not parse, directory_id stays 0 and the DELETE targets an
                // export_directory_id of 0.
                Int32.TryParse(dgvExportDirectories.CurrentRow.Cells[0].Value.ToString(), out directory_id);

                if (MessageBox.Show("Are you sure you want to remove this folder?", "Confirm remove", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    DeleteExportDirectory(directory_id);
                }
            }
        }
        /// <summary>
        /// Read-only cells in columns 0, 1 and 4 are shaded. Column 1 (Type) is read-only for the
        /// whole column, so it is always shaded, and column 0 is hidden. Column 4 (End) is locked
        /// for non-range parameters.
        /// </summary>
        private void dgvParameterList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 0 && dgvParameterList[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                e.CellStyle.BackColor = System.Drawing.Color.Beige;
            }
            
            if (e.ColumnIndex == 1 && dgvParameterList[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                e.CellStyle.BackColor = System.Drawing.Color.Beige;
            }

            if (e.ColumnIndex == 4 && dgvParameterList[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                e.CellStyle.BackColor = System.Drawing.Color.Beige;
            }
        }

        /// <summary>
        /// Lets the Start and End combo cells accept typed text, and attaches the validation that
        /// keeps typed values. Column 0 is hidden and columns 1 and 2 are read-only, so only those
        /// combo columns open an editor in this grid.
        /// </summary>
        private void dgvParameterList_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                ComboBox cb = e.Control as ComboBox;

                if (cb != null)
                {
                    // DropDown replaces the list-only style, so the user can type a value that is
                    // not among the defaults.
                    cb.DropDownStyle = ComboBoxStyle.DropDown;
                }

                // The grid reuses one editing control across cells, so the handler is removed
                // before it is added again, leaving exactly one subscription.
                cb.Validating -= new CancelEventHandler(HandleComboBoxValidating);
                cb.Validating += new CancelEventHandler(HandleComboBoxValidating);
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "dgvParameterList_EditingControlShowing");
            }
        }

        /// <summary>
        /// Keeps a typed combo value that is not yet a choice by adding it to the editing control's
        /// items and to the cell's own items, then setting the cell value. For example, typing X
        /// into a Start cell with items A and B leaves A, B, X and the value X, which setParameters
        /// later saves.
        /// </summary>
        private void HandleComboBoxValidating(object sender, CancelEventArgs e)
        {
            try
            {
                DataGridViewComboBoxEditingControl cb = sender as DataGridViewComboBoxEditingControl;

                if (cb == null)
                    return;

                // Text that already matches an item is left to the grid's normal commit.
                if (!cb.Items.Contains(cb.Text))
                {
                    DataGridViewComboBoxCell comboBoxCell = dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[dgvParameterList.CurrentCell.ColumnIndex] as DataGridViewComboBoxCell;
                    cb.Items.Add(cb.Text);
                    comboBoxCell.Items.Add(cb.Text);
                    dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[dgvParameterList.CurrentCell.ColumnIndex].Value = cb.Text;
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "HandleComboBoxValidating");
            }
        }

        /// <summary>
        /// The empty handler stops the grid from showing its default error dialog, for instance
        /// when a combo cell holds a value that is not in its Items.
        /// </summary>
        private void dgvParameterList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// Writes a dynamic value into the current row's Start cell as
        /// "&lt;type&gt;:&lt;offset&gt;", adding it to the cell's items when it is missing. For
        /// example, "Today (Days)" with an offset of -1 gives "Today (Days):-1". This needs a
        /// current cell; with an empty grid the exception is logged.
        /// </summary>
        private void btnValStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbxDynamicType.SelectedIndex >= 0)
                {
                    Int32 offsetValue;

                    // Only whole numbers pass; input such as 1.5 or blank text shows the Invalid
                    // Offset message and changes nothing.
                    if (Int32.TryParse(txtOffsetValue.Text, out offsetValue))
                    {
                        string outputValue = cbxDynamicType.SelectedItem.ToString() + ":" + offsetValue.ToString();
                        DataGridViewComboBoxCell comboBoxCell = dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[3] as DataGridViewComboBoxCell;
                        if (!comboBoxCell.Items.Contains(outputValue))
                            comboBoxCell.Items.Add(outputValue);
                        dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[3].Value = outputValue;
                    }
                    else
                    {
                        MessageBox.Show("You must enter a whole number", "Invalid Offset");
                    }
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "btnValStart_Click");
            }
        }

        /// <summary>
        /// Same as Value Start, but it targets the End cell, and only when that cell is editable,
        /// meaning a RangeValue row. For other rows the click does nothing and shows no message.
        /// </summary>
        private void btnValEnd_Click(object sender, EventArgs e)
        {
            try
            {
                if (cbxDynamicType.SelectedIndex >= 0 && dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[4].ReadOnly == false)
                {
                    Int32 offsetValue;

                    if (Int32.TryParse(txtOffsetValue.Text, out offsetValue))
                    {
                        string outputValue = cbxDynamicType.SelectedItem.ToString() + ":" + offsetValue.ToString();
                        DataGridViewComboBoxCell comboBoxCell = dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[4] as DataGridViewComboBoxCell;
                        if (!comboBoxCell.Items.Contains(outputValue))
                            comboBoxCell.Items.Add(outputValue);
                        dgvParameterList.Rows[dgvParameterList.CurrentCell.RowIndex].Cells[4].Value = outputValue;
                    }
                    else
                    {
                        MessageBox.Show("You must enter a whole number", "Invalid Offset");
                    }
                }
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "btnValEnd_Click");
            }
        }

        #region "Designer Generated Items"

        /// <summary>
        /// Holds designer components so that Dispose can release them with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TabControl tcSettings;
        private TabPage tpSchedule;
        private TabPage tpParameters;
        private TabPage tpConnections;
        private TabPage tpExportDirectory;
        private TabPage tpExportEmail;
        private GroupBox gbLastExport;
        private GroupBox gbReportInfo;
        private CheckBox cbAllowExport;
        private Label lblReportDescription;
        private TextBox txtReportDescription;
        private TextBox txtSourceReport;
        private Button btnSourceReport;
        private Label lblLastExport;
        private OpenFileDialog ofdSourceReport;
        private TextBox txtEmailFrom;
        private TextBox txtEmailBCC;
        private TextBox txtEmailCC;
        private TextBox txtEmailTo;
        private Label lblEmailSubject;
        private TextBox txtEmailSubject;
        /// <summary>
        /// The HTML editor for the email body, imported from GvS.Controls; its Text is what
        /// getEmail fills and setEmail stores.
        /// </summary>
        private HtmlTextbox htmlEmailMessage;
        private Button btnDeleteFolder;
        private Button btnSelectFolder;
        private DataGridView dgvExportDirectories;
        /// <summary>
        /// The export target is chosen as a PDF file path through a save dialog, and the path is
        /// stored as chosen.
        /// </summary>
        private SaveFileDialog sfdSelectFolder;
        private GroupBox gbCronFormat;
        private TextBox txtCronFormat;
        private Label lblCronFormat;
        private DataGridView dgvParameterList;
        private Label lblEmailName;
        private TextBox txtEmailName;
        private DataGridView dgvConnections;
        private Label lblReportName;
        private TextBox txtReportName;
        private DataGridViewTextBoxColumn colDirectoryID;
        private DataGridViewTextBoxColumn colExportDirectory;
        private DataGridViewCheckBoxColumn colEmailFile;
        private Label lblBCC;
        private Label lblCC;
        private Label lblTo;
        private Label lblFrom;
        private DataGridViewTextBoxColumn colConnectionID;
        private DataGridViewTextBoxColumn colDatabaseName;
        private DataGridViewTextBoxColumn colServerName;
        private DataGridViewTextBoxColumn colUserID;
        private DataGridViewTextBoxColumn colPassword;
        private Label label1;
        private GroupBox gbDynamicValue;
        private TextBox txtOffsetValue;
        private Label lblOffsetValue;
        private ComboBox cbxDynamicType;
        private Label lblDynamicType;
        private DataGridViewTextBoxColumn colParameterID;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewComboBoxColumn colStart;
        private DataGridViewComboBoxColumn colEnd;
        private Button btnValEnd;
        private Button btnValStart;
        
        /// <summary>
        /// Disposes the designer container only when disposing explicitly, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the tabs and grids and wires the Load, FormClosing, button and grid events. Grid
        /// column order fixes the cell indices used above. Parameters are hidden ID, Type, Name,
        /// Start, End. Connections are hidden ID, database, read-only server, user, password.
        /// Directories are hidden ID, path, Email File.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            this.tcSettings = new System.Windows.Forms.TabControl();
            this.tpSchedule = new System.Windows.Forms.TabPage();
            this.gbCronFormat = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblCronFormat = new System.Windows.Forms.Label();
            this.txtCronFormat = new System.Windows.Forms.TextBox();
            this.gbLastExport = new System.Windows.Forms.GroupBox();
            this.lblLastExport = new System.Windows.Forms.Label();
            this.gbReportInfo = new System.Windows.Forms.GroupBox();
            this.lblReportName = new System.Windows.Forms.Label();
            this.txtReportName = new System.Windows.Forms.TextBox();
            this.cbAllowExport = new System.Windows.Forms.CheckBox();
            this.lblReportDescription = new System.Windows.Forms.Label();
            this.txtReportDescription = new System.Windows.Forms.TextBox();
            this.txtSourceReport = new System.Windows.Forms.TextBox();
            this.btnSourceReport = new System.Windows.Forms.Button();
            this.tpParameters = new System.Windows.Forms.TabPage();
            this.gbDynamicValue = new System.Windows.Forms.GroupBox();
            this.btnValEnd = new System.Windows.Forms.Button();
            this.btnValStart = new System.Windows.Forms.Button();
            this.txtOffsetValue = new System.Windows.Forms.TextBox();
            this.lblOffsetValue = new System.Windows.Forms.Label();
            this.cbxDynamicType = new System.Windows.Forms.ComboBox();
            this.lblDynamicType = new System.Windows.Forms.Label();
            this.dgvParameterList = new System.Windows.Forms.DataGridView();
            this.colParameterID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStart = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colEnd = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tpConnections = new System.Windows.Forms.TabPage();
            this.dgvConnections = new System.Windows.Forms.DataGridView();
            this.colConnectionID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDatabaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colServerName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tpExportDirectory = new System.Windows.Forms.TabPage();
            this.btnDeleteFolder = new System.Windows.Forms.Button();
            this.btnSelectFolder = new System.Windows.Forms.Button();
            this.dgvExportDirectories = new System.Windows.Forms.DataGridView();
            this.colDirectoryID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colExportDirectory = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEmailFile = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tpExportEmail = new System.Windows.Forms.TabPage();
            this.lblBCC = new System.Windows.Forms.Label();
            this.lblCC = new System.Windows.Forms.Label();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblEmailName = new System.Windows.Forms.Label();
            this.txtEmailName = new System.Windows.Forms.TextBox();
            this.htmlEmailMessage = new GvS.Controls.HtmlTextbox();
            this.lblEmailSubject = new System.Windows.Forms.Label();
            this.txtEmailSubject = new System.Windows.Forms.TextBox();
            this.txtEmailBCC = new System.Windows.Forms.TextBox();
            this.txtEmailCC = new System.Windows.Forms.TextBox();
            this.txtEmailTo = new System.Windows.Forms.TextBox();
            this.txtEmailFrom = new System.Windows.Forms.TextBox();
            this.ofdSourceReport = new System.Windows.Forms.OpenFileDialog();
            this.sfdSelectFolder = new System.Windows.Forms.SaveFileDialog();
            this.tcSettings.SuspendLayout();
            this.tpSchedule.SuspendLayout();
            this.gbCronFormat.SuspendLayout();
            this.gbLastExport.SuspendLayout();
            this.gbReportInfo.SuspendLayout();
            this.tpParameters.SuspendLayout();
            this.gbDynamicValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameterList)).BeginInit();
            this.tpConnections.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnections)).BeginInit();
            this.tpExportDirectory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportDirectories)).BeginInit();
            this.tpExportEmail.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcSettings
            // 
            this.tcSettings.Controls.Add(this.tpSchedule);
            this.tcSettings.Controls.Add(this.tpParameters);
            this.tcSettings.Controls.Add(this.tpConnections);
            this.tcSettings.Controls.Add(this.tpExportDirectory);
            this.tcSettings.Controls.Add(this.tpExportEmail);
            this.tcSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcSettings.Location = new System.Drawing.Point(0, 0);
            this.tcSettings.Name = "tcSettings";
            this.tcSettings.SelectedIndex = 0;
            this.tcSettings.Size = new System.Drawing.Size(834, 462);
            this.tcSettings.TabIndex = 0;
            // 
            // tpSchedule
            // 
            this.tpSchedule.Controls.Add(this.gbCronFormat);
            this.tpSchedule.Controls.Add(this.gbLastExport);
            this.tpSchedule.Controls.Add(this.gbReportInfo);
            this.tpSchedule.Location = new System.Drawing.Point(4, 22);
            this.tpSchedule.Name = "tpSchedule";
            this.tpSchedule.Padding = new System.Windows.Forms.Padding(3);
            this.tpSchedule.Size = new System.Drawing.Size(826, 436);
            this.tpSchedule.TabIndex = 0;
            this.tpSchedule.Text = "Schedule";
            this.tpSchedule.UseVisualStyleBackColor = true;
            // 
            // gbCronFormat
            // 
            this.gbCronFormat.Controls.Add(this.label1);
            this.gbCronFormat.Controls.Add(this.lblCronFormat);
            this.gbCronFormat.Controls.Add(this.txtCronFormat);
            this.gbCronFormat.Location = new System.Drawing.Point(8, 220);
            this.gbCronFormat.Name = "gbCronFormat";
            this.gbCronFormat.Size = new System.Drawing.Size(435, 99);
            this.gbCronFormat.TabIndex = 4;
            this.gbCronFormat.TabStop = false;
            this.gbCronFormat.Text = "Cron Format";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Example: 0 30 21 * * ? = 9:30 PM Daily";
            // 
            // lblCronFormat
            // 
            this.lblCronFormat.AutoSize = true;
            this.lblCronFormat.Location = new System.Drawing.Point(10, 52);
            this.lblCronFormat.Name = "lblCronFormat";
            this.lblCronFormat.Size = new System.Drawing.Size(409, 13);
            this.lblCronFormat.TabIndex = 1;
            this.lblCronFormat.Text = "Seconds | Minutes | Hours | Day-of-Month | Month | Day-of-Week | Year (optional " +
    "field)\r\n";
            // 
            // txtCronFormat
            // 
            this.txtCronFormat.Location = new System.Drawing.Point(13, 19);
            this.txtCronFormat.MaxLength = 100;
            this.txtCronFormat.Name = "txtCronFormat";
            this.txtCronFormat.Size = new System.Drawing.Size(406, 20);
            this.txtCronFormat.TabIndex = 5;
            // 
            // gbLastExport
            // 
            this.gbLastExport.Controls.Add(this.lblLastExport);
            this.gbLastExport.Location = new System.Drawing.Point(449, 219);
            this.gbLastExport.Name = "gbLastExport";
            this.gbLastExport.Size = new System.Drawing.Size(369, 100);
            this.gbLastExport.TabIndex = 0;
            this.gbLastExport.TabStop = false;
            this.gbLastExport.Text = "Last Export";
            this.gbLastExport.Visible = false;
            // 
            // lblLastExport
            // 
            this.lblLastExport.AutoSize = true;
            this.lblLastExport.Location = new System.Drawing.Point(6, 22);
            this.lblLastExport.Name = "lblLastExport";
            this.lblLastExport.Size = new System.Drawing.Size(81, 13);
            this.lblLastExport.TabIndex = 0;
            this.lblLastExport.Text = "Never Exported";
            // 
            // gbReportInfo
            // 
            this.gbReportInfo.Controls.Add(this.lblReportName);
            this.gbReportInfo.Controls.Add(this.txtReportName);
            this.gbReportInfo.Controls.Add(this.cbAllowExport);
            this.gbReportInfo.Controls.Add(this.lblReportDescription);
            this.gbReportInfo.Controls.Add(this.txtReportDescription);
            this.gbReportInfo.Controls.Add(this.txtSourceReport);
            this.gbReportInfo.Controls.Add(this.btnSourceReport);
            this.gbReportInfo.Location = new System.Drawing.Point(8, 17);
            this.gbReportInfo.Name = "gbReportInfo";
            this.gbReportInfo.Size = new System.Drawing.Size(810, 159);
            this.gbReportInfo.TabIndex = 1;
            this.gbReportInfo.TabStop = false;
            this.gbReportInfo.Text = "Report Info";
            // 
            // lblReportName
            // 
            this.lblReportName.AutoSize = true;
            this.lblReportName.Location = new System.Drawing.Point(49, 50);
            this.lblReportName.Name = "lblReportName";
            this.lblReportName.Size = new System.Drawing.Size(70, 13);
            this.lblReportName.TabIndex = 6;
            this.lblReportName.Text = "Report Name";
            // 
            // txtReportName
            // 
            this.txtReportName.Location = new System.Drawing.Point(125, 47);
            this.txtReportName.MaxLength = 100;
            this.txtReportName.Name = "txtReportName";
            this.txtReportName.Size = new System.Drawing.Size(679, 20);
            this.txtReportName.TabIndex = 2;
            // 
            // cbAllowExport
            // 
            this.cbAllowExport.AutoSize = true;
            this.cbAllowExport.Location = new System.Drawing.Point(125, 124);
            this.cbAllowExport.Name = "cbAllowExport";
            this.cbAllowExport.Size = new System.Drawing.Size(124, 17);
            this.cbAllowExport.TabIndex = 4;
            this.cbAllowExport.Text = "Allow Remote Export";
            this.cbAllowExport.UseVisualStyleBackColor = true;
            // 
            // lblReportDescription
            // 
            this.lblReportDescription.AutoSize = true;
            this.lblReportDescription.Location = new System.Drawing.Point(24, 73);
            this.lblReportDescription.Name = "lblReportDescription";
            this.lblReportDescription.Size = new System.Drawing.Size(95, 13);
            this.lblReportDescription.TabIndex = 3;
            this.lblReportDescription.Text = "Report Description";
            // 
            // txtReportDescription
            // 
            this.txtReportDescription.Location = new System.Drawing.Point(125, 73);
            this.txtReportDescription.MaxLength = 500;
            this.txtReportDescription.Multiline = true;
            this.txtReportDescription.Name = "txtReportDescription";
            this.txtReportDescription.Size = new System.Drawing.Size(679, 47);
            this.txtReportDescription.TabIndex = 3;
            // 
            // txtSourceReport
            // 
            this.txtSourceReport.Location = new System.Drawing.Point(125, 20);
            this.txtSourceReport.MaxLength = 1000;
            this.txtSourceReport.Name = "txtSourceReport";
            this.txtSourceReport.Size = new System.Drawing.Size(679, 20);
            this.txtSourceReport.TabIndex = 1;
            // 
            // btnSourceReport
            // 
            this.btnSourceReport.Location = new System.Drawing.Point(18, 19);
            this.btnSourceReport.Name = "btnSourceReport";
            this.btnSourceReport.Size = new System.Drawing.Size(100, 23);
            this.btnSourceReport.TabIndex = 0;
            this.btnSourceReport.Text = "Source Report";
            this.btnSourceReport.UseVisualStyleBackColor = true;
            this.btnSourceReport.Click += new System.EventHandler(this.btnSourceReport_Click);
            // 
            // tpParameters
            // 
            this.tpParameters.Controls.Add(this.gbDynamicValue);
            this.tpParameters.Controls.Add(this.dgvParameterList);
            this.tpParameters.Location = new System.Drawing.Point(4, 22);
            this.tpParameters.Name = "tpParameters";
            this.tpParameters.Padding = new System.Windows.Forms.Padding(3);
            this.tpParameters.Size = new System.Drawing.Size(826, 436);
            this.tpParameters.TabIndex = 1;
            this.tpParameters.Text = "Parameters";
            this.tpParameters.UseVisualStyleBackColor = true;
            // 
            // gbDynamicValue
            // 
            this.gbDynamicValue.Controls.Add(this.btnValEnd);
            this.gbDynamicValue.Controls.Add(this.btnValStart);
            this.gbDynamicValue.Controls.Add(this.txtOffsetValue);
            this.gbDynamicValue.Controls.Add(this.lblOffsetValue);
            this.gbDynamicValue.Controls.Add(this.cbxDynamicType);
            this.gbDynamicValue.Controls.Add(this.lblDynamicType);
            this.gbDynamicValue.Location = new System.Drawing.Point(8, 7);
            this.gbDynamicValue.Name = "gbDynamicValue";
            this.gbDynamicValue.Size = new System.Drawing.Size(200, 125);
            this.gbDynamicValue.TabIndex = 11;
            this.gbDynamicValue.TabStop = false;
            this.gbDynamicValue.Text = "Dynamic Values";
            // 
            // btnValEnd
            // 
            this.btnValEnd.Location = new System.Drawing.Point(115, 92);
            this.btnValEnd.Name = "btnValEnd";
            this.btnValEnd.Size = new System.Drawing.Size(75, 23);
            this.btnValEnd.TabIndex = 12;
            this.btnValEnd.Text = "Value End";
            this.btnValEnd.UseVisualStyleBackColor = true;
            this.btnValEnd.Click += new System.EventHandler(this.btnValEnd_Click);
            // 
            // btnValStart
            // 
            this.btnValStart.Location = new System.Drawing.Point(34, 92);
            this.btnValStart.Name = "btnValStart";
            this.btnValStart.Size = new System.Drawing.Size(75, 23);
            this.btnValStart.TabIndex = 11;
            this.btnValStart.Text = "Value Start";
            this.btnValStart.UseVisualStyleBackColor = true;
            this.btnValStart.Click += new System.EventHandler(this.btnValStart_Click);
            // 
            // txtOffsetValue
            // 
            this.txtOffsetValue.Location = new System.Drawing.Point(77, 53);
            this.txtOffsetValue.Name = "txtOffsetValue";
            this.txtOffsetValue.Size = new System.Drawing.Size(113, 20);
            this.txtOffsetValue.TabIndex = 9;
            this.txtOffsetValue.Text = "0";
            // 
            // lblOffsetValue
            // 
            this.lblOffsetValue.AutoSize = true;
            this.lblOffsetValue.Location = new System.Drawing.Point(6, 56);
            this.lblOffsetValue.Name = "lblOffsetValue";
            this.lblOffsetValue.Size = new System.Drawing.Size(65, 13);
            this.lblOffsetValue.TabIndex = 10;
            this.lblOffsetValue.Text = "Offset Value";
            // 
            // cbxDynamicType
            // 
            this.cbxDynamicType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDynamicType.FormattingEnabled = true;
            this.cbxDynamicType.Items.AddRange(new object[] {
            "Today (Days)",
            "Today (Months)",
            "Month Start (Days)",
            "Month End (Days)",
            "Month Start (Months)",
            "Sunday (Weeks)",
            "Monday (Weeks)",
            "Tuesday (Weeks)",
            "Wednesday (Weeks)",
            "Thursday (Weeks)",
            "Friday (Weeks)",
            "Saturday (Weeks)"});
            this.cbxDynamicType.Location = new System.Drawing.Point(43, 26);
            this.cbxDynamicType.Name = "cbxDynamicType";
            this.cbxDynamicType.Size = new System.Drawing.Size(147, 21);
            this.cbxDynamicType.TabIndex = 7;
            // 
            // lblDynamicType
            // 
            this.lblDynamicType.AutoSize = true;
            this.lblDynamicType.Location = new System.Drawing.Point(6, 29);
            this.lblDynamicType.Name = "lblDynamicType";
            this.lblDynamicType.Size = new System.Drawing.Size(31, 13);
            this.lblDynamicType.TabIndex = 8;
            this.lblDynamicType.Text = "Type";
            // 
            // dgvParameterList
            // 
            this.dgvParameterList.AllowUserToAddRows = false;
            this.dgvParameterList.AllowUserToDeleteRows = false;
            this.dgvParameterList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvParameterList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvParameterList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParameterID,
            this.colType,
            this.colName,
            this.colStart,
            this.colEnd});
            this.dgvParameterList.Location = new System.Drawing.Point(221, 7);
            this.dgvParameterList.MultiSelect = false;
            this.dgvParameterList.Name = "dgvParameterList";
            this.dgvParameterList.RowHeadersVisible = false;
            this.dgvParameterList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvParameterList.Size = new System.Drawing.Size(597, 421);
            this.dgvParameterList.TabIndex = 6;
            this.dgvParameterList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgvParameterList_CellFormatting);
            this.dgvParameterList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvParameterList_DataError);
            this.dgvParameterList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvParameterList_EditingControlShowing);
            // 
            // colParameterID
            // 
            this.colParameterID.HeaderText = "ID";
            this.colParameterID.MaxInputLength = 8;
            this.colParameterID.Name = "colParameterID";
            this.colParameterID.Visible = false;
            // 
            // colType
            // 
            this.colType.HeaderText = "Type";
            this.colType.MaxInputLength = 100;
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.HeaderText = "Name";
            this.colName.MaxInputLength = 100;
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colStart
            // 
            this.colStart.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colStart.HeaderText = "Start";
            this.colStart.Name = "colStart";
            this.colStart.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colEnd
            // 
            this.colEnd.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.Nothing;
            this.colEnd.HeaderText = "End (Range Parameter)";
            this.colEnd.Name = "colEnd";
            this.colEnd.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // tpConnections
            // 
            this.tpConnections.Controls.Add(this.dgvConnections);
            this.tpConnections.Location = new System.Drawing.Point(4, 22);
            this.tpConnections.Name = "tpConnections";
            this.tpConnections.Padding = new System.Windows.Forms.Padding(3);
            this.tpConnections.Size = new System.Drawing.Size(826, 436);
            this.tpConnections.TabIndex = 2;
            this.tpConnections.Text = "Connections";
            this.tpConnections.UseVisualStyleBackColor = true;
            // 
            // dgvConnections
            // 
            this.dgvConnections.AllowUserToAddRows = false;
            this.dgvConnections.AllowUserToDeleteRows = false;
            this.dgvConnections.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvConnections.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvConnections.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colConnectionID,
            this.colDatabaseName,
            this.colServerName,
            this.colUserID,
            this.colPassword});
            this.dgvConnections.Location = new System.Drawing.Point(8, 45);
            this.dgvConnections.MultiSelect = false;
            this.dgvConnections.Name = "dgvConnections";
            this.dgvConnections.RowHeadersVisible = false;
            this.dgvConnections.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvConnections.Size = new System.Drawing.Size(810, 383);
            this.dgvConnections.TabIndex = 7;
            // 
            // colConnectionID
            // 
            this.colConnectionID.HeaderText = "ID";
            this.colConnectionID.MaxInputLength = 8;
            this.colConnectionID.Name = "colConnectionID";
            this.colConnectionID.Visible = false;
            // 
            // colDatabaseName
            // 
            this.colDatabaseName.HeaderText = "Database Name";
            this.colDatabaseName.MaxInputLength = 100;
            this.colDatabaseName.Name = "colDatabaseName";
            // 
            // colServerName
            // 
            this.colServerName.HeaderText = "Server Name";
            this.colServerName.MaxInputLength = 100;
            this.colServerName.Name = "colServerName";
            this.colServerName.ReadOnly = true;
            // 
            // colUserID
            // 
            this.colUserID.HeaderText = "User ID";
            this.colUserID.MaxInputLength = 100;
            this.colUserID.Name = "colUserID";
            // 
            // colPassword
            // 
            this.colPassword.HeaderText = "Password";
            this.colPassword.MaxInputLength = 100;
            this.colPassword.Name = "colPassword";
            // 
            // tpExportDirectory
            // 
            this.tpExportDirectory.Controls.Add(this.btnDeleteFolder);
            this.tpExportDirectory.Controls.Add(this.btnSelectFolder);
            this.tpExportDirectory.Controls.Add(this.dgvExportDirectories);
            this.tpExportDirectory.Location = new System.Drawing.Point(4, 22);
            this.tpExportDirectory.Name = "tpExportDirectory";
            this.tpExportDirectory.Padding = new System.Windows.Forms.Padding(3);
            this.tpExportDirectory.Size = new System.Drawing.Size(826, 436);
            this.tpExportDirectory.TabIndex = 3;
            this.tpExportDirectory.Text = "Export Directory";
            this.tpExportDirectory.UseVisualStyleBackColor = true;
            // 
            // btnDeleteFolder
            // 
            this.btnDeleteFolder.Location = new System.Drawing.Point(106, 6);
            this.btnDeleteFolder.Name = "btnDeleteFolder";
            this.btnDeleteFolder.Size = new System.Drawing.Size(92, 23);
            this.btnDeleteFolder.TabIndex = 9;
            this.btnDeleteFolder.Text = "Delete Folder";
            this.btnDeleteFolder.UseVisualStyleBackColor = true;
            this.btnDeleteFolder.Click += new System.EventHandler(this.btnDeleteFolder_Click);
            // 
            // btnSelectFolder
            // 
            this.btnSelectFolder.Location = new System.Drawing.Point(8, 6);
            this.btnSelectFolder.Name = "btnSelectFolder";
            this.btnSelectFolder.Size = new System.Drawing.Size(92, 23);
            this.btnSelectFolder.TabIndex = 8;
            this.btnSelectFolder.Text = "Select Folder";
            this.btnSelectFolder.UseVisualStyleBackColor = true;
            this.btnSelectFolder.Click += new System.EventHandler(this.btnSelectFolder_Click);
            // 
            // dgvExportDirectories
            // 
            this.dgvExportDirectories.AllowUserToAddRows = false;
            this.dgvExportDirectories.AllowUserToDeleteRows = false;
            this.dgvExportDirectories.AllowUserToResizeColumns = false;
            this.dgvExportDirectories.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExportDirectories.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvExportDirectories.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvExportDirectories.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDirectoryID,
            this.colExportDirectory,
            this.colEmailFile});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportDirectories.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvExportDirectories.Location = new System.Drawing.Point(8, 35);
            this.dgvExportDirectories.Name = "dgvExportDirectories";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvExportDirectories.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvExportDirectories.RowHeadersVisible = false;
            this.dgvExportDirectories.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvExportDirectories.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvExportDirectories.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvExportDirectories.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvExportDirectories.Size = new System.Drawing.Size(810, 393);
            this.dgvExportDirectories.TabIndex = 10;
            // 
            // colDirectoryID
            // 
            this.colDirectoryID.HeaderText = "ID";
            this.colDirectoryID.MaxInputLength = 8;
            this.colDirectoryID.Name = "colDirectoryID";
            this.colDirectoryID.ReadOnly = true;
            this.colDirectoryID.Visible = false;
            // 
            // colExportDirectory
            // 
            this.colExportDirectory.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colExportDirectory.HeaderText = "Export Directory";
            this.colExportDirectory.MaxInputLength = 1000;
            this.colExportDirectory.MinimumWidth = 50;
            this.colExportDirectory.Name = "colExportDirectory";
            this.colExportDirectory.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colEmailFile
            // 
            this.colEmailFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colEmailFile.FillWeight = 149.2386F;
            this.colEmailFile.HeaderText = "Email File";
            this.colEmailFile.MinimumWidth = 100;
            this.colEmailFile.Name = "colEmailFile";
            // 
            // tpExportEmail
            // 
            this.tpExportEmail.Controls.Add(this.lblBCC);
            this.tpExportEmail.Controls.Add(this.lblCC);
            this.tpExportEmail.Controls.Add(this.lblTo);
            this.tpExportEmail.Controls.Add(this.lblFrom);
            this.tpExportEmail.Controls.Add(this.lblEmailName);
            this.tpExportEmail.Controls.Add(this.txtEmailName);
            this.tpExportEmail.Controls.Add(this.htmlEmailMessage);
            this.tpExportEmail.Controls.Add(this.lblEmailSubject);
            this.tpExportEmail.Controls.Add(this.txtEmailSubject);
            this.tpExportEmail.Controls.Add(this.txtEmailBCC);
            this.tpExportEmail.Controls.Add(this.txtEmailCC);
            this.tpExportEmail.Controls.Add(this.txtEmailTo);
            this.tpExportEmail.Controls.Add(this.txtEmailFrom);
            this.tpExportEmail.Location = new System.Drawing.Point(4, 22);
            this.tpExportEmail.Name = "tpExportEmail";
            this.tpExportEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tpExportEmail.Size = new System.Drawing.Size(826, 436);
            this.tpExportEmail.TabIndex = 5;
            this.tpExportEmail.Text = "Export Email";
            this.tpExportEmail.UseVisualStyleBackColor = true;
            // 
            // lblBCC
            // 
            this.lblBCC.AutoSize = true;
            this.lblBCC.Location = new System.Drawing.Point(440, 81);
            this.lblBCC.Name = "lblBCC";
            this.lblBCC.Size = new System.Drawing.Size(28, 13);
            this.lblBCC.TabIndex = 21;
            this.lblBCC.Text = "BCC";
            // 
            // lblCC
            // 
            this.lblCC.AutoSize = true;
            this.lblCC.Location = new System.Drawing.Point(447, 55);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(21, 13);
            this.lblCC.TabIndex = 20;
            this.lblCC.Text = "CC";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(34, 81);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(20, 13);
            this.lblTo.TabIndex = 19;
            this.lblTo.Text = "To";
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(24, 52);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(30, 13);
            this.lblFrom.TabIndex = 18;
            this.lblFrom.Text = "From";
            // 
            // lblEmailName
            // 
            this.lblEmailName.AutoSize = true;
            this.lblEmailName.Location = new System.Drawing.Point(175, 29);
            this.lblEmailName.Name = "lblEmailName";
            this.lblEmailName.Size = new System.Drawing.Size(63, 13);
            this.lblEmailName.TabIndex = 13;
            this.lblEmailName.Text = "Email Name";
            // 
            // txtEmailName
            // 
            this.txtEmailName.Location = new System.Drawing.Point(244, 26);
            this.txtEmailName.MaxLength = 100;
            this.txtEmailName.Name = "txtEmailName";
            this.txtEmailName.Size = new System.Drawing.Size(160, 20);
            this.txtEmailName.TabIndex = 11;
            // 
            // htmlEmailMessage
            // 
            this.htmlEmailMessage.Fonts = new string[] {
        "Corbel",
        "Corbel, Verdana, Arial, Helvetica, sans-serif",
        "Georgia, Times New Roman, Times, serif",
        "Consolas, Courier New, Courier, monospace"};
            this.htmlEmailMessage.IllegalPatterns = new string[] {
        "<script.*?>",
        "<\\w+\\s+.*?(j|java|vb|ecma)script:.*?>",
        "<\\w+(\\s+|\\s+.*?\\s+)on\\w+\\s*=.+?>",
        "</?input.*?>"};
            this.htmlEmailMessage.Location = new System.Drawing.Point(8, 139);
            this.htmlEmailMessage.Name = "htmlEmailMessage";
            this.htmlEmailMessage.Padding = new System.Windows.Forms.Padding(1);
            this.htmlEmailMessage.ShowHtmlSource = false;
            this.htmlEmailMessage.Size = new System.Drawing.Size(810, 289);
            this.htmlEmailMessage.TabIndex = 17;
            this.htmlEmailMessage.ToolbarStyle = GvS.Controls.ToolbarStyles.AutoHide;
            // 
            // lblEmailSubject
            // 
            this.lblEmailSubject.AutoSize = true;
            this.lblEmailSubject.Location = new System.Drawing.Point(11, 107);
            this.lblEmailSubject.Name = "lblEmailSubject";
            this.lblEmailSubject.Size = new System.Drawing.Size(43, 13);
            this.lblEmailSubject.TabIndex = 9;
            this.lblEmailSubject.Text = "Subject";
            // 
            // txtEmailSubject
            // 
            this.txtEmailSubject.Location = new System.Drawing.Point(60, 104);
            this.txtEmailSubject.MaxLength = 500;
            this.txtEmailSubject.Name = "txtEmailSubject";
            this.txtEmailSubject.Size = new System.Drawing.Size(758, 20);
            this.txtEmailSubject.TabIndex = 16;
            // 
            // txtEmailBCC
            // 
            this.txtEmailBCC.Location = new System.Drawing.Point(474, 78);
            this.txtEmailBCC.MaxLength = 500;
            this.txtEmailBCC.Name = "txtEmailBCC";
            this.txtEmailBCC.Size = new System.Drawing.Size(344, 20);
            this.txtEmailBCC.TabIndex = 15;
            // 
            // txtEmailCC
            // 
            this.txtEmailCC.Location = new System.Drawing.Point(474, 52);
            this.txtEmailCC.MaxLength = 500;
            this.txtEmailCC.Name = "txtEmailCC";
            this.txtEmailCC.Size = new System.Drawing.Size(344, 20);
            this.txtEmailCC.TabIndex = 14;
            // 
            // txtEmailTo
            // 
            this.txtEmailTo.Location = new System.Drawing.Point(60, 78);
            this.txtEmailTo.MaxLength = 500;
            this.txtEmailTo.Name = "txtEmailTo";
            this.txtEmailTo.Size = new System.Drawing.Size(344, 20);
            this.txtEmailTo.TabIndex = 13;
            // 
            // txtEmailFrom
            // 
            this.txtEmailFrom.Location = new System.Drawing.Point(60, 52);
            this.txtEmailFrom.MaxLength = 500;
            this.txtEmailFrom.Name = "txtEmailFrom";
            this.txtEmailFrom.Size = new System.Drawing.Size(344, 20);
            this.txtEmailFrom.TabIndex = 12;
            // 
            // ofdSourceReport
            // 
            this.ofdSourceReport.FileName = "openFileDialog1";
            this.ofdSourceReport.Filter = "Crystal Report|*.rpt";
            // 
            // sfdSelectFolder
            // 
            this.sfdSelectFolder.Filter = "PDF|*.pdf";
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(834, 462);
            this.Controls.Add(this.tcSettings);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Schedule Settings";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
            this.Load += new System.EventHandler(this.frmSettings_Load);
            this.tcSettings.ResumeLayout(false);
            this.tpSchedule.ResumeLayout(false);
            this.gbCronFormat.ResumeLayout(false);
            this.gbCronFormat.PerformLayout();
            this.gbLastExport.ResumeLayout(false);
            this.gbLastExport.PerformLayout();
            this.gbReportInfo.ResumeLayout(false);
            this.gbReportInfo.PerformLayout();
            this.tpParameters.ResumeLayout(false);
            this.gbDynamicValue.ResumeLayout(false);
            this.gbDynamicValue.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvParameterList)).EndInit();
            this.tpConnections.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvConnections)).EndInit();
            this.tpExportDirectory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvExportDirectories)).EndInit();
            this.tpExportEmail.ResumeLayout(false);
            this.tpExportEmail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
