/*
 * Drives the main form's export, view and scheduled-run paths end to end, using the stub report
 * engine, a local SMTP fake and an HTTP proxy fake. Each test seeds the database through the
 * ProgramTest helpers, then calls Start, and often Select, before invoking toolbar handlers by
 * name or triggering Quartz jobs. Results are read back from the exported PDF text, the REPORT
 * table and the grid. CloseMessageBoxes captures the message box texts so that their order can be
 * asserted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Quartz;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class ExportTests : ProgramTest
    {
        /// <summary>
        /// The stored last-run text must be a month/day/year date with a 12-hour time, seconds and
        /// an AM or PM marker.
        /// </summary>
        private const string LastRunPattern = @"^\d{1,2}/\d{1,2}/\d{4} \d{1,2}:\d{2}:\d{2} (AM|PM)$";

        /// <summary>A report with a dynamic date parameter, a stored logon and two export files.</summary>
        private int AddExportedReport(string startValue, int allowEmail)
        {
            // The file's own logon (filesrv, filedb) differs from the CONNECTION row added below,
            // so an export that shows srv1 / salesdb / alice proves the stored logon replaced the
            // file's. The trailing semicolon gives StartDate no defaults.
            string report = WriteReport("Sales.rpt",
                "Title=Sales",
                "Table=Orders",
                "Connection=filesrv;filedb;nobody;none",
                "Parameter=StartDate;DiscreteValue;DateField;");
            // The Quartz cron string fires at 06:00:00 every day, so the job does not run on its
            // own during a test.
            int id = AddReport("Sales", null, report, 1, "0 0 6 * * ?");
            Sql("INSERT INTO PARAMETER (report_id, parameter_type, parameter_name, parameter_value1) VALUES (@p0, @p1, @p2, @p3)", id, "DiscreteValue", "StartDate", startValue);
            Sql("INSERT INTO CONNECTION (report_id, connection_db, connection_server, connection_username, connection_password) VALUES (@p0, @p1, @p2, @p3, @p4)", id, "salesdb", "srv1", "alice", "secret");
            // The first file never allows mail; only the second file's flag follows allowEmail, so
            // at most second.pdf is mailed.
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@p0, @p1, @p2)", id, Path.Combine(Dir, "first.pdf"), 0);
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@p0, @p1, @p2)", id, Path.Combine(Dir, "second.pdf"), allowEmail);
            return id;
        }

        [Fact]
        public void Export_writes_each_file_with_the_computed_date_and_logon_and_records_the_run()
        {
            AddExportedReport("Today (Days):-1", 0);
            Start();
            Select(0);

            Click(Main, "tsbExport_Click");

            foreach (string file in new[] { "first.pdf", "second.pdf" })
            {
                string text = PdfText(Path.Combine(Dir, file));
                // The stored value "Today (Days):-1" has to reach the report as yesterday's date,
                // printed in short date form by the stub.
                Assert.Contains("StartDate: " + DateTime.Today.AddDays(-1).ToShortDateString(), text);
                Assert.Contains("Orders: srv1 / salesdb / alice", text);
            }
            string lastRun = Rows("SELECT report_last_run FROM REPORT")[0];
            Assert.Matches(LastRunPattern, lastRun);
            // The grid's last-export cell must show the same text that was written to the table.
            Assert.Equal(lastRun, Grid.Rows[0].Cells["colLastExport"].Value);
        }

        private void AddMail(int reportID, string subject)
        {
            Sql("INSERT INTO EMAIL (report_id, email_from, email_to, email_subject, email_message) VALUES (@p0, @p1, @p2, @p3, @p4)", reportID, "me@example.com", "boss@example.com", subject, "Attached");
        }

        private void UseMailServer(int port)
        {
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMTP_Server", "localhost");
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMTP_Port", port.ToString());
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMTP_SSL", "0");
        }

        private static int ClosedPort()
        {
            // Port 0 lets the system pick a free port; once the listener stops, nothing listens
            // there, so a mail sent to it fails to connect.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void Export_of_several_reports_asks_for_each_by_its_name_and_a_failed_mail_leaves_its_file_free()
        {
            int sales = AddExportedReport("Today (Days):0", 1);
            AddMail(sales, "Sales");
            int stock = AddReport("Stock", null, WriteReport("Stock.rpt", "Title=Stock"), 1, "0 0 7 * * ?");
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path, export_allow_email) VALUES (@p0, @p1, @p2)", stock, Path.Combine(Dir, "stock.pdf"), 1);
            AddMail(stock, "Stock");
            UseMailServer(ClosedPort());
            Start();
            Select(0);
            Grid.Rows[1].Selected = true;
            // Every message box is answered Yes, which agrees to each mail prompt, and its text is
            // recorded in order.
            List<string> boxes = CloseMessageBoxes(DialogResult.Yes);

            // The mail server is down: the first report's mail fails and ends the export.
            Click(Main, "tsbExport_Click");
            using (FakeServer smtp = FakeServer.Smtp())
            {
                UseMailServer(smtp.Port);
                // This second export rewrites stock.pdf, the file the failed mail had attached, so
                // it succeeds only if that mail released the file.
                Click(Main, "tsbExport_Click");

                // The grid hands the selected rows over the last selected first.
                Assert.Equal(new[] { "Send the \"Stock\" report email?", "You must configure your report connection and parameter information.", "Send the \"Stock\" report email?", "Send the \"Sales\" report email?" }, boxes);
                // Sales sends one mail only, since first.pdf does not allow email; Stock's mail
                // arrives first because Stock is handled first.
                Assert.Equal(2, smtp.Received.Count);
                Assert.Contains("filename=stock.pdf", smtp.Received[0]);
                Assert.Contains("filename=second.pdf", smtp.Received[1]);
            }
        }

        [Fact]
        public void Export_with_a_missing_parameter_value_is_logged_and_keeps_the_last_run()
        {
            // An empty value makes the stub's GetLines throw "Missing parameter values.", so no
            // file is written and the run is not recorded.
            AddExportedReport("", 0);
            Start();
            Select(0);
            List<string> boxes = CloseMessageBoxes();

            Click(Main, "tsbExport_Click");

            Assert.Equal(new[] { "You must configure your report connection and parameter information." }, boxes);
            Assert.Contains("tsbExport_Click Error : Missing parameter values", ErrorLog());
            // report_last_run stays empty because the failed export never records a run.
            Assert.Equal(new[] { "" }, Rows("SELECT report_last_run FROM REPORT"));
            Assert.False(File.Exists(Path.Combine(Dir, "first.pdf")));
        }

        [Fact]
        public void View_shows_the_report_with_its_dynamic_values_as_dates()
        {
            AddExportedReport("Month Start (Months):-1", 0);
            Start();
            Select(0);

            Click(Main, "tsbView_Click");

            frmReportViewer viewer = Opened<frmReportViewer>();
            Assert.Equal("Sales", viewer.Text);
            DateTime today = DateTime.Today;
            // "Month Start (Months):-1" resolves to the first day of the previous month.
            Assert.Contains("StartDate: " + new DateTime(today.Year, today.Month, 1).AddMonths(-1).ToShortDateString(), AllText(viewer));
        }

        private static string AllText(Control control)
        {
            // Gathers the text of the control and, recursively, of every child, so the assertion
            // finds the line wherever the viewer shows it.
            return control.Text + "\n" + string.Join("\n", control.Controls.Cast<Control>().Select(AllText));
        }

        [Fact]
        public void Scheduled_run_exports_mails_the_file_to_the_configured_server_and_records_the_run()
        {
            int id = AddExportedReport("Today (Days):0", 1);
            AddMail(id, "Sales");
            UseMailServer(ClosedPort());
            Start();
            List<string> boxes = CloseMessageBoxes();

            // The mail server is down for the first run, which fails; the next run can still
            // write the file that the failed mail had attached.
            Scheduler().TriggerJob(new JobKey(id.ToString(), "Reports")).Wait();
            // The job runs on a scheduler thread and its error box appears asynchronously, so the
            // test polls instead of asserting at once.
            WaitFor(() => boxes.Count == 1);
            Assert.StartsWith("Execute: System.Net.Mail.SmtpException", boxes[0]);
            using (FakeServer smtp = FakeServer.Smtp())
            {
                UseMailServer(smtp.Port);
                Scheduler().TriggerJob(new JobKey(id.ToString(), "Reports")).Wait();

                // The mail and the last-run update both happen on the scheduler thread, so the
                // test waits for both before reading them.
                WaitFor(() => smtp.Received.Count == 1 && Rows("SELECT report_last_run FROM REPORT")[0] != "");
                Assert.Contains("Orders: srv1 / salesdb / alice", PdfText(Path.Combine(Dir, "second.pdf")));
                string mail = smtp.Received[0];
                Assert.Contains("Subject: Sales", mail);
                Assert.Contains("filename=second.pdf", mail);
                Assert.Contains("JVBERi0", mail); // the attachment's base64 starts with "%PDF-"
                string lastRun = Rows("SELECT report_last_run FROM REPORT")[0];
                Assert.Matches(LastRunPattern, lastRun);
                // The grid is refreshed after the run is recorded, so its cell is polled until it
                // shows the stored text.
                WaitFor(() => lastRun.Equals(Grid.Rows[0].Cells["colLastExport"].Value));
            }
        }

        [Fact]
        public void Statistics_are_posted_for_each_row_of_the_query_on_every_run()
        {
            string stats = Path.Combine(Dir, "stats.db");
            // The statistics database has one row with "12.50" and one NULL row; the expected
            // posts show that the NULL is sent as 0.00.
            using (Mono.Data.Sqlite.SqliteConnection connection = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + stats))
            {
                connection.Open();
                Mono.Data.Sqlite.SqliteCommand command = new Mono.Data.Sqlite.SqliteCommand("CREATE TABLE sales (total TEXT); INSERT INTO sales VALUES (@total); INSERT INTO sales VALUES (NULL);", connection);
                command.Parameters.AddWithValue("@total", "12.50");
                command.ExecuteNonQuery();
            }
            // ConnectionStringCS is the connection that the statistics query runs on.
            Properties.Settings.Default.ConnectionStringCS = "Driver=SQLite3;Database=" + stats;
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMS_Enabled", "1");
            // The Quartz cron string fires every second, so several runs happen within the wait
            // below.
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMS_Frequency", "* * * * * ?");
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMS_Shortcode", "AB");
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "SMS_Query", "SELECT total FROM sales");
            using (FakeServer proxy = FakeServer.Http())
            {
                // With the proxy set as the default, every HTTP request goes to the fake, which
                // sees the absolute URL in the request line; the stats.example host is never
                // contacted.
                WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + proxy.Port);
                try
                {
                    Start();

                    // Each row is posted on each run, so the first run's connections were freed.
                    string twelve = "GET http://stats.example/stats/postdata.php?sc=AB&total=12.50 HTTP/1.1";
                    string zero = "GET http://stats.example/stats/postdata.php?sc=AB&total=0.00 HTTP/1.1";
                    // Requiring at least two of each post proves that at least two runs each sent
                    // every row.
                    WaitFor(() => proxy.Received.Count(r => r == twelve) >= 2 && proxy.Received.Count(r => r == zero) >= 2);
                    // Any other request, such as a malformed amount or a different shortcode,
                    // fails the test.
                    Assert.Empty(proxy.Received.Where(r => r != twelve && r != zero));
                }
                finally
                {
                    // Stopped, and the run under way let finish, before the proxy goes, so no
                    // later run posts past it.
                    Scheduler().Shutdown(true).Wait();
                    // The proxy and connection string are global, so they are reset for the tests
                    // that follow.
                    WebRequest.DefaultWebProxy = null;
                    Properties.Settings.Default.ConnectionStringCS = "";
                }
            }
        }
    }
}
