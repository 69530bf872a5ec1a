/*
 * Tests the settings form that opens when a report row is double-clicked. The form loads every tab
 * from the database. Closing it writes each tab back, refreshes the main grid, and replaces the
 * report's trigger and job data. OpenSettings seeds one report with two parameters, three
 * defaults, a connection, an export folder and an email. It then starts the main form and returns
 * the opened frmSettings. Each test edits controls found by name and closes the form, or runs a
 * handler, before reading the tables directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Quartz;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class SettingsTests : ProgramTest
    {
        /// <summary>
        /// Set by OpenSettings and used to build the trigger and job keys.
        /// </summary>
        private int id;

        private frmSettings OpenSettings()
        {
            id = AddReport("Sales", "Monthly sales", "sales.rpt", 0, "0 0 6 * * ?");
            Sql("INSERT INTO PARAMETER (report_id, parameter_type, parameter_name, parameter_value1) VALUES (@p0, @p1, @p2, @p3)", id, "DiscreteValue", "Region", "North");
            Sql("INSERT INTO PARAMETER (report_id, parameter_type, parameter_name, parameter_value1, parameter_value2) VALUES (@p0, @p1, @p2, @p3, @p4)", id, "RangeValue", "Period", "Jan", "Feb");
            foreach (string month in new[] { "Jan", "Feb", "Mar" })
            {
                // In a fresh database, parameter_id 2 is the Period row inserted second. So Period
                // gets the three defaults and Region gets none.
                Sql("INSERT INTO PARAMETER_DEFAULT (parameter_id, report_id, parameter_default_value) VALUES (@p0, @p1, @p2)", 2, id, month);
            }
            Sql("INSERT INTO CONNECTION (report_id, connection_db, connection_server, connection_username, connection_password) VALUES (@p0, @p1, @p2, @p3, @p4)", id, "salesdb", "srv1", "alice", "secret");
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@p0, @p1, @p2)", id, "/tmp/sales.pdf", 0);
            Sql("INSERT INTO EMAIL (report_id, email_name, email_from, email_to, email_subject, email_message) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id, "Weekly", "me@example.com", "boss@example.com", "Sales", "Attached");
            Start();
            Select(0);
            // Double-clicking a cell in column 1 of row 0 opens the settings for the first report.
            Click(Main, "dgvReport_CellContentDoubleClick", new DataGridViewCellEventArgs(1, 0));
            return Opened<frmSettings>();
        }

        [Fact]
        public void Settings_show_the_report_and_save_every_tab_on_close()
        {
            frmSettings settings = OpenSettings();
            DataGridView parameters = Get<DataGridView>(settings, "dgvParameterList");

            // The main grid stays disabled while the settings form is open and is enabled again
            // once it closes.
            Assert.False(Grid.Enabled);
            Assert.Equal("Sales", Get<TextBox>(settings, "txtReportName").Text);
            Assert.Equal("0 0 6 * * ?", Get<TextBox>(settings, "txtCronFormat").Text);
            // Region has no defaults, so its stored value appears directly as the cell value.
            Assert.Equal("North", parameters.Rows[0].Cells[3].Value);
            Assert.Equal("Feb", parameters.Rows[1].Cells[4].Value);
            // A stored value that is one of the defaults is listed once, in both columns.
            Assert.Equal(new[] { "Jan", "Feb", "Mar" }, ((DataGridViewComboBoxCell)parameters.Rows[1].Cells[3]).Items.Cast<string>());
            Assert.Equal(new[] { "Jan", "Feb", "Mar" }, ((DataGridViewComboBoxCell)parameters.Rows[1].Cells[4]).Items.Cast<string>());
            Assert.Equal("alice", Get<DataGridView>(settings, "dgvConnections").Rows[0].Cells[3].Value);
            Assert.Equal("/tmp/sales.pdf", Get<DataGridView>(settings, "dgvExportDirectories").Rows[0].Cells[1].Value);
            Assert.Equal("boss@example.com", Get<TextBox>(settings, "txtEmailTo").Text);
            Assert.Equal("Attached", Get<GvS.Controls.HtmlTextbox>(settings, "htmlEmailMessage").Text);

            // With the Region row current, btnValStart writes the offset into the start-value
            // column as "Today (Days):" followed by the number. Here that gives "Today (Days):-1".
            // The row's end value stays empty, as the saved row "Today (Days):-1|" shows.
            Get<TextBox>(settings, "txtOffsetValue").Text = "-1";
            parameters.CurrentCell = parameters.Rows[0].Cells[2];
            Click(settings, "btnValStart_Click");
            Assert.Equal("Today (Days):-1", parameters.Rows[0].Cells[3].Value);

            Get<TextBox>(settings, "txtReportName").Text = "Sales EU";
            Get<TextBox>(settings, "txtSourceReport").Text = "eu.rpt";
            Get<TextBox>(settings, "txtCronFormat").Text = "0 15 7 * * ?";
            Get<CheckBox>(settings, "cbAllowExport").Checked = true;
            Get<DataGridView>(settings, "dgvConnections").Rows[0].Cells[3].Value = "carol";
            Get<DataGridView>(settings, "dgvExportDirectories").Rows[0].Cells[2].Value = true;
            Get<TextBox>(settings, "txtEmailSubject").Text = "EU sales";
            // Closing is the only save step in this test. Every edit above reaches the database
            // through it.
            settings.Close();

            Assert.Equal(new[] { "Sales EU|eu.rpt|1|0 15 7 * * ?" }, Rows("SELECT report_name, report_source_file, report_allow_export, report_cron_format FROM REPORT"));
            // Period was not edited and keeps Jan and Feb.
            Assert.Equal(new[] { "Today (Days):-1|", "Jan|Feb" }, Rows("SELECT parameter_value1, parameter_value2 FROM PARAMETER"));
            Assert.Equal(new[] { "carol" }, Rows("SELECT connection_username FROM CONNECTION"));
            Assert.Equal(new[] { "1" }, Rows("SELECT export_allow_email FROM EXPORT_DIRECTORY"));
            Assert.Equal(new[] { "EU sales" }, Rows("SELECT email_subject FROM EMAIL"));
            Assert.Equal("Sales EU", Grid.Rows[0].Cells["colName"].Value);
            Assert.True(Grid.Enabled);
            // The trigger now carries the edited cron expression, not the one it was scheduled
            // with.
            ICronTrigger trigger = (ICronTrigger)Scheduler().GetTrigger(new TriggerKey("trigger_" + id, "Reports")).Result;
            Assert.Equal("0 15 7 * * ?", trigger.CronExpressionString);
            // The stored job carries the new settings, so the next scheduled run uses them.
            JobDataMap data = Scheduler().GetJobDetail(new JobKey(id.ToString(), "Reports")).Result.JobDataMap;
            Assert.Equal("eu.rpt", data.GetString("jobReportSourceFile"));
            Assert.Equal(1, data.GetInt("jobReportAllowExport"));
        }

        [Fact]
        public void Delete_folder_removes_the_current_row_from_the_grid_and_the_database()
        {
            // The report made by OpenSettings is the first in the new database.
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@p0, @p1, @p2)", 1, "/tmp/stock.pdf", 0);
            frmSettings settings = OpenSettings();
            DataGridView folders = Get<DataGridView>(settings, "dgvExportDirectories");
            // The current cell is on the second row while the first row is selected. The row that
            // survives shows the handler removes the current row.
            folders.CurrentCell = folders.Rows[1].Cells[1];
            folders.Rows[0].Selected = true;
            List<string> boxes = CloseMessageBoxes(DialogResult.Yes);

            Click(settings, "btnDeleteFolder_Click");

            Assert.Equal(new[] { "Are you sure you want to remove this folder?" }, boxes);
            Assert.Equal("/tmp/stock.pdf", Assert.Single(folders.Rows.Cast<DataGridViewRow>()).Cells[1].Value);
            Assert.Equal(new[] { "/tmp/stock.pdf" }, Rows("SELECT export_directory_path FROM EXPORT_DIRECTORY"));
        }

        [Fact]
        public void Settings_closed_with_an_empty_name_keep_the_report_row_but_save_the_other_tabs()
        {
            frmSettings settings = OpenSettings();
            // A name of only whitespace counts as missing. The REPORT row keeps its old name and
            // cron, while the email tab is still saved on close.
            Get<TextBox>(settings, "txtReportName").Text = " ";
            Get<TextBox>(settings, "txtCronFormat").Text = "0 15 7 * * ?";
            Get<TextBox>(settings, "txtEmailSubject").Text = "EU sales";
            List<string> boxes = CloseMessageBoxes();

            settings.Close();

            Assert.Equal(new[] { "Report Name is Required" }, boxes);
            Assert.Equal(new[] { "Sales|0 0 6 * * ?" }, Rows("SELECT report_name, report_cron_format FROM REPORT"));
            Assert.Equal(new[] { "EU sales" }, Rows("SELECT email_subject FROM EMAIL"));
        }
    }
}
