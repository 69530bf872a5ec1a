/*
 * Exercises the settings dialogs, the tray behaviour and the Options menu of the main form. Each
 * test checks that what a screen saves reaches the CONFIG table, the application settings or the
 * registry, and is shown again afterwards. Dialogs are opened by invoking the main form's click
 * handlers by name, and controls are found by their field names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace CrystalDelivery.Tests
{
    public class FormsTests : ProgramTest
    {
        private string Setting(string item)
        {
            // Reads the stored value of one CONFIG item, taking the first row that the query
            // returns.
            return Rows("SELECT config_value FROM CONFIG WHERE config_item=@p0", item)[0];
        }

        [Fact]
        public void Mail_settings_are_saved_on_close_and_shown_again()
        {
            Start();
            Click(Main, "mailSettingsToolStripMenuItem_Click");
            frmMailSettings mail = Opened<frmMailSettings>();
            // These are the values shown before anything has been changed.
            Assert.Equal("smtp.gmail.com", Get<TextBox>(mail, "txtServer").Text);
            Assert.True(Get<CheckBox>(mail, "cbSSL").Checked);

            Get<TextBox>(mail, "txtServer").Text = "mail.example.com";
            Get<TextBox>(mail, "txtPort").Text = "2525";
            Get<TextBox>(mail, "txtUsername").Text = "alice";
            Get<TextBox>(mail, "txtPassword").Text = "secret";
            Get<CheckBox>(mail, "cbSSL").Checked = false;
            // The dialog saves its fields when it closes, so the saved values are read only after
            // this call.
            mail.Close();

            // An unchecked SSL box is stored as "0"; SMTP_HTML stays "1" because the HTML box was
            // left checked.
            Assert.Equal("mail.example.com|2525|alice|secret|0|1", string.Join("|", new[] { "SMTP_Server", "SMTP_Port", "SMTP_Username", "SMTP_Password", "SMTP_SSL", "SMTP_HTML" }.Select(Setting)));
            Click(Main, "mailSettingsToolStripMenuItem_Click");
            mail = Opened<frmMailSettings>();
            Assert.Equal("mail.example.com", Get<TextBox>(mail, "txtServer").Text);
            Assert.Equal("2525", Get<TextBox>(mail, "txtPort").Text);
            Assert.False(Get<CheckBox>(mail, "cbSSL").Checked);
            Assert.True(Get<CheckBox>(mail, "cbHTML").Checked);
        }

        [Fact]
        public void Hidden_screens_save_the_statistics_items_and_connection_string_and_show_the_log()
        {
            Start();
            Click(Main, "twilioSettingsToolStripMenuItem_Click");
            frmTwilioSettings twilio = Opened<frmTwilioSettings>();
            Get<CheckBox>(twilio, "cbEnabled").Checked = true;
            Get<TextBox>(twilio, "txtFrequency").Text = "0 0 * * * ?";
            Get<TextBox>(twilio, "txtShortcode").Text = "AB";
            Get<TextBox>(twilio, "txtQuery").Text = "SELECT total FROM sales";
            // Closing this dialog writes the four SMS_ items, with the checked box stored as "1".
            twilio.Close();
            Assert.Equal("1|0 0 * * * ?|AB|SELECT total FROM sales", string.Join("|", new[] { "SMS_Enabled", "SMS_Frequency", "SMS_Shortcode", "SMS_Query" }.Select(Setting)));

            Click(Main, "miscSettingsToolStripMenuItem_Click");
            frmMiscSettings misc = Opened<frmMiscSettings>();
            Get<TextBox>(misc, "txtConnectionString").Text = "Driver=SQLite3;Database=/tmp/stats.db";
            misc.Close();
            // Reload rereads the saved settings, so the assertion proves the string was saved and
            // not only set in memory.
            Properties.Settings.Default.Reload();
            Assert.Equal("Driver=SQLite3;Database=/tmp/stats.db", Properties.Settings.Default.ConnectionStringCS);
            // The connection string is cleared and saved again so that later tests start without a
            // statistics connection.
            Properties.Settings.Default.ConnectionStringCS = "";
            Properties.Settings.Default.Save();

            // logError writes a "<source> Error : <message>" line, which the error log screen then
            // shows.
            Main.logError(new Exception("disk full"), "FormsTests");
            Click(Main, "errorLogToolStripMenuItem_Click");
            Assert.Contains("FormsTests Error : disk full", Get<TextBox>(Opened<frmErrorLog>(), "txtErrorLog").Text);
        }

        [Fact]
        public void To_tray_hides_the_window_and_show_brings_it_back()
        {
            // The cron string names the year 2099, so the job never fires during the test.
            AddReport("sales", "Monthly sales", "sales.rpt", 1, "0 0 1 1 * ? 2099");
            Start();
            // Any message box is caught here, so a second run of the start-up, which would show
            // one, fails the assertion below.
            List<string> boxes = CloseMessageBoxes();

            Click(Main, "tsbToTray_Click");
            // Under Mono, dropping the window from the taskbar recreates its handle, which sets
            // the window state back to Normal, so only the taskbar and tray can be read here.
            Assert.False(Main.ShowInTaskbar);
            Assert.True(Get<NotifyIcon>(Main, "notifyIcon").Visible);

            // Mono raises Load again when it recreates the handle; the start-up must not run twice.
            Click(Main, "notifyIconShow_Click");
            Application.DoEvents();
            Assert.Empty(boxes);
            Assert.False(Main.IsDisposed);
            Assert.Equal(FormWindowState.Normal, Main.WindowState);
            Assert.True(Main.ShowInTaskbar);
            // A single row shows that the reports were not loaded a second time.
            Assert.Equal(1, Grid.Rows.Count);
        }

        [Fact]
        public void Tray_on_start_starts_in_the_tray_with_the_reports_listed_and_scheduled()
        {
            AddReport("sales", "Monthly sales", "sales.rpt", 1, "0 0 1 1 * ? 2099");
            // TrayOnStart is stored as the text "True".
            Sql("UPDATE CONFIG SET config_value=@p1 WHERE config_item=@p0", "TrayOnStart", "True");

            Start();
            // The window is sent to the tray after start-up, so the test waits for the taskbar
            // flag to drop.
            WaitFor(() => !Main.ShowInTaskbar);

            Assert.True(Get<NotifyIcon>(Main, "notifyIcon").Visible);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.True(Scheduler().IsStarted);
        }

        [Fact]
        public void Options_toggle_tray_on_start_and_the_run_value()
        {
            Start();
            ToolStripMenuItem startWithWindows = Get<ToolStripMenuItem>(Main, "startWithWindowsToolStripMenuItem");

            // Each click flips the stored value, so two clicks go from "True" back to "False".
            Click(Main, "sendToTrayOnStartToolStripMenuItem_Click");
            Assert.Equal("True", Setting("TrayOnStart"));
            Click(Main, "sendToTrayOnStartToolStripMenuItem_Click");
            Assert.Equal("False", Setting("TrayOnStart"));

            // This is the current user's real Run key; the first click writes the executable path
            // under "CrystalDelivery" and the second removes the value.
            RegistryKey run = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
            Click(Main, "startWithWindowsToolStripMenuItem_Click");
            Assert.Equal(Application.ExecutablePath, run.GetValue("CrystalDelivery"));
            Assert.True(startWithWindows.Checked);
            Click(Main, "startWithWindowsToolStripMenuItem_Click");
            Assert.Null(run.GetValue("CrystalDelivery"));
            Assert.False(startWithWindows.Checked);
        }
    }
}
