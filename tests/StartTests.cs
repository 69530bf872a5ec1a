/*
 * Tests that Start lists the saved reports in the main grid and starts the Quartz scheduler with a
 * job for each scheduled report. A report with no cron is listed but gets no trigger. Seven
 * reports exceed the limit, so Start shows the limit message, still fills the grid, and leaves the
 * scheduler null.
 */
using System.Collections.Generic;
using Quartz;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class StartTests : ProgramTest
    {
        [Fact]
        public void Start_lists_the_saved_reports_and_starts_the_scheduler_with_their_jobs()
        {
            // Added from the toolbar and not given a schedule yet.
            AddReport("New", null, "new.rpt", 0, null);
            AddReport("Sales", "Monthly sales", "sales.rpt", 0, "0 0 6 * * ?");
            AddReport("Stock", null, "stock.rpt", 0, "0 30 21 * * ?");

            Start();

            Assert.Equal(3, Grid.Rows.Count);
            // Missing values show as placeholders: "Not Set" for interval and description, and
            // "Never" for last export.
            Assert.Equal("Not Set", Grid.Rows[0].Cells["colExportInterval"].Value);
            Assert.Equal("Monthly sales", Grid.Rows[1].Cells["colDescription"].Value);
            Assert.Equal("Stock", Grid.Rows[2].Cells["colName"].Value);
            Assert.Equal("Not Set", Grid.Rows[2].Cells["colDescription"].Value);
            Assert.Equal("Never", Grid.Rows[2].Cells["colLastExport"].Value);
            IScheduler sched = Scheduler();
            Assert.True(sched.IsStarted);
            // Ids follow insert order in the fresh database. Report 1 has no cron, so it has no
            // trigger.
            Assert.False(sched.CheckExists(new TriggerKey("trigger_1", "Reports")).Result);
            Assert.True(sched.CheckExists(new JobKey("2", "Reports")).Result);
            Assert.True(sched.CheckExists(new TriggerKey("trigger_3", "Reports")).Result);
        }

        [Fact]
        public void Start_with_seven_reports_schedules_nothing()
        {
            for (int i = 0; i < 7; i++)
            {
                AddReport("Report" + i, null, "report.rpt", 0, "0 0 6 * * ?");
            }
            List<string> boxes = CloseMessageBoxes();

            Start();

            Assert.StartsWith("Nice try, but this free version is limited to 6 reports.", Assert.Single(boxes));
            Assert.Equal(7, Grid.Rows.Count);
            // A null Scheduler() means no scheduler was created.
            Assert.Null(Scheduler());
        }
    }
}
