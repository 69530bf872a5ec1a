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
            AddReport("Sales", "Monthly sales", "sales.rpt", 0, "0 0 6 * * ?");
            AddReport("Stock", null, "stock.rpt", 0, "0 30 21 * * ?");

            Start();

            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("Monthly sales", Grid.Rows[0].Cells["colDescription"].Value);
            Assert.Equal("Stock", Grid.Rows[1].Cells["colName"].Value);
            Assert.Equal("Not Set", Grid.Rows[1].Cells["colDescription"].Value);
            Assert.Equal("Never", Grid.Rows[1].Cells["colLastExport"].Value);
            IScheduler sched = Scheduler();
            Assert.True(sched.IsStarted);
            Assert.True(sched.CheckExists(new JobKey("1", "Reports")).Result);
            Assert.True(sched.CheckExists(new TriggerKey("trigger_2", "Reports")).Result);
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

            Assert.Equal(new[] { "MessageBoxForm" }, boxes);
            Assert.Equal(7, Grid.Rows.Count);
            Assert.Null(Scheduler());
        }
    }
}
