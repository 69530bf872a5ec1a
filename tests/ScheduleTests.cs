/*
 * Tests how the main form schedules and deletes reports. Each test seeds the database through the
 * ProgramTest helpers, calls Start to build the main form, and runs a handler by name with Click.
 * It then checks the database tables, the grid and the Quartz scheduler. CloseMessageBoxes is set
 * up before the action so the dialogs the action raises are captured, and answered where a result
 * is given.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class ScheduleTests : ProgramTest
    {
        [Fact]
        public void Scheduling_a_report_stores_its_connections_main_parameters_and_discrete_defaults()
        {
            // The report file lists two connections and three parameters. The third parameter
            // carries an extra trailing Subreport field, and the assertions below expect no
            // PARAMETER row for it. Region's North|South list becomes two default rows. Period is
            // a range, so it adds no rows to PARAMETER_DEFAULT.
            string report = WriteReport("Sales.rpt",
                "Title=Sales",
                "Table=Orders",
                "Connection=srv1;salesdb;alice;secret",
                "Connection=srv2;stockdb;bob;hidden",
                "Parameter=Region;DiscreteValue;StringField;North|South",
                "Parameter=Period;RangeValue;DateField;2026-01-01..2026-01-31",
                "Parameter=Detail;DiscreteValue;StringField;X;Subreport");
            Start();
            // A null cron leaves the report unscheduled. The returned id keys every child row
            // queried below.
            int id = AddReport("Sales", null, report, 0, null);

            // Connections are inserted before parameters. The join at the end needs each
            // PARAMETER_DEFAULT row to point at a parameter_id written by the second call.
            Main.InsertReportConnections(report, id);
            Main.InsertReportParameters(report, id);

            Assert.Equal(new[] { "srv1|salesdb|alice|secret", "srv2|stockdb|bob|hidden" },
                Rows("SELECT connection_server, connection_db, connection_username, connection_password FROM CONNECTION WHERE report_id=@p0", id));
            Assert.Equal(new[] { "Region|DiscreteValue|StringField", "Period|RangeValue|DateField" },
                Rows("SELECT parameter_name, parameter_type, parameter_value_type FROM PARAMETER WHERE report_id=@p0", id));
            Assert.Equal(new[] { "Region|North", "Region|South" },
                Rows("SELECT p.parameter_name, d.parameter_default_value FROM PARAMETER_DEFAULT d JOIN PARAMETER p ON p.parameter_id=d.parameter_id WHERE d.report_id=@p0", id));
        }

        [Fact]
        public void Schedule_adds_no_seventh_report()
        {
            // Six scheduled reports already meet the limit, so the toolbar handler must refuse a
            // seventh.
            for (int i = 0; i < 6; i++)
            {
                AddReport("Report" + i, null, "report.rpt", 0, "0 0 6 * * ?");
            }
            Start();
            List<string> boxes = CloseMessageBoxes();

            Click(Main, "tsbSchedule_Click");

            // The limit notice is the only box shown. Both the grid and the REPORT table still
            // hold six reports.
            Assert.Equal(new[] { "This free version is limited to 6 reports.  Please consider buying the unlimited version." }, boxes);
            Assert.Equal(6, Grid.Rows.Count);
            Assert.Equal("6", Rows("SELECT COUNT(*) FROM REPORT")[0]);
        }

        [Fact]
        public void Deleting_a_report_removes_its_rows_its_grid_row_and_its_trigger()
        {
            // Stock has its own trigger, so the test can confirm that deleting Sales leaves
            // another report's schedule in place.
            int stock = AddReport("Stock", null, "stock.rpt", 0, "0 0 7 * * ?");
            int id = AddReport("Sales", null, "sales.rpt", 1, "0 0 6 * * ?");
            // There is a child row in each table that the loop below expects to be emptied for
            // this id.
            Sql("INSERT INTO PARAMETER (report_id, parameter_name) VALUES (@p0, @p1)", id, "Region");
            Sql("INSERT INTO PARAMETER_DEFAULT (report_id, parameter_default_value) VALUES (@p0, @p1)", id, "North");
            Sql("INSERT INTO CONNECTION (report_id, connection_db) VALUES (@p0, @p1)", id, "salesdb");
            Sql("INSERT INTO EXPORT_DIRECTORY (report_id, export_directory_path) VALUES (@p0, @p1)", id, "sales.pdf");
            Sql("INSERT INTO EMAIL (report_id, email_to) VALUES (@p0, @p1)", id, "boss@example.com");
            Start();
            // Sales is the current row, with Stock also selected.
            Select(1);
            // Only Sales is named in the confirmation and removed, so the delete acts on the
            // current row and ignores the extra selection.
            Grid.Rows[0].Selected = true;
            List<string> boxes = CloseMessageBoxes(DialogResult.Yes);

            Click(Main, "tsbDelete_Click");

            foreach (string table in new[] { "REPORT", "PARAMETER", "PARAMETER_DEFAULT", "CONNECTION", "EXPORT_DIRECTORY", "EMAIL" })
            {
                Assert.Equal("0", Rows("SELECT COUNT(*) FROM " + table + " WHERE report_id=@p0", id)[0]);
            }
            Assert.Equal(new[] { "Are you sure you want to delete the \"Sales\" report?" }, boxes);
            Assert.Equal(new[] { "1" }, Rows("SELECT COUNT(*) FROM REPORT WHERE report_id=@p0", stock));
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("Stock", Grid.Rows[0].Cells["colName"].Value);
            // Triggers are keyed "trigger_" plus the report id in the Reports group.
            Assert.False(Scheduler().CheckExists(new Quartz.TriggerKey("trigger_" + id, "Reports")).Result);
            Assert.True(Scheduler().CheckExists(new Quartz.TriggerKey("trigger_" + stock, "Reports")).Result);
        }
    }
}
