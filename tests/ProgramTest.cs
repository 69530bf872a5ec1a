using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CrystalDelivery;
using Mono.Data.Sqlite;
using Quartz;
using Quartz.Impl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CrystalDelivery.Tests
{
    /// <summary>
    /// Each test gets a fresh database made from the shipped schema, with ApplicationData pointed
    /// at a temporary folder. Start() loads frmMain as the program does; there is one frmMain per
    /// process at a time, so the previous one is hidden and its mutex released first.
    /// </summary>
    public abstract class ProgramTest : IDisposable
    {
        protected readonly string Dir;
        protected readonly string DataDir;
        protected frmMain Main;
        private System.Windows.Forms.Timer boxCloser;

        static ProgramTest()
        {
            // Windows always has the Run key; Mono's registry (under the test HOME) needs it made.
            Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".mono/registry/CurrentUser/software/microsoft/windows/currentversion/run"));
            // Mono's settings provider reads the config beside the entry program, and a test run has
            // none. Its file map, made on the first read, is given the program's own CrystalDelivery.exe.config.
            SettingsProvider provider = Properties.Settings.Default.Providers["LocalFileSettingsProvider"];
            object impl = provider.GetType().GetField("impl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(provider);
            string loaded = Properties.Settings.Default.ConnectionStringCS;
            ExeConfigurationFileMap map = (ExeConfigurationFileMap)impl.GetType().GetField("exeMapCurrent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(impl);
            map.ExeConfigFilename = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrystalDelivery.exe.config");
            Properties.Settings.Default.Reload();
        }

        protected ProgramTest()
        {
            Dir = Path.Combine(Path.GetTempPath(), "crystaldelivery-" + Guid.NewGuid().ToString("N"));
            DataDir = Path.Combine(Dir, "CrystalDelivery");
            Directory.CreateDirectory(DataDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            Sql(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrystalDelivery.sql")));
        }

        public void Dispose()
        {
            if (boxCloser != null) boxCloser.Stop();
            IScheduler sched = Scheduler();
            if (sched != null) sched.Shutdown(false).Wait();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form is frmMain) form.Hide(); else form.Dispose();
            }
            // The next test's frmMain takes the mutex anew.
            FieldInfo mutexField = typeof(frmMain).GetField("m_Mutex", BindingFlags.NonPublic | BindingFlags.Static);
            Mutex mutex = (Mutex)mutexField.GetValue(null);
            if (mutex != null)
            {
                mutex.ReleaseMutex();
                mutex.Dispose();
                mutexField.SetValue(null, null);
            }
        }

        protected frmMain Start()
        {
            Main = new frmMain();
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        protected DataGridView Grid { get { return Get<DataGridView>(Main, "dgvReport"); } }

        protected void Select(int row)
        {
            Grid.ClearSelection();
            Grid.CurrentCell = Grid.Rows[row].Cells[1];
            Grid.Rows[row].Selected = true;
        }

        protected static IScheduler Scheduler()
        {
            return SchedulerRepository.Instance.Lookup("DefaultQuartzScheduler").Result;
        }

        protected static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Invokes a private event handler, as a click would.</summary>
        protected static void Click(object owner, string handler, EventArgs args = null)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { null, args ?? EventArgs.Empty });
        }

        protected static T Opened<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>
        /// Closes each message box shown from here on, from inside its modal loop, or gives it
        /// the answer when there is one, and lists the text of each.
        /// </summary>
        protected List<string> CloseMessageBoxes(DialogResult answer = DialogResult.None)
        {
            List<string> closed = new List<string>();
            boxCloser = new System.Windows.Forms.Timer();
            boxCloser.Interval = 100;
            boxCloser.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null)
                {
                    closed.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    if (answer == DialogResult.None) box.Close(); else box.DialogResult = answer;
                }
            };
            boxCloser.Start();
            return closed;
        }

        protected static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out; open: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        private SqliteConnection Open()
        {
            SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(DataDir, "CrystalDelivery.sdf") + ";Journal Mode=WAL");
            connection.Open();
            return connection;
        }

        /// <summary>Runs SQL on the program's database, with the values as @p0, @p1, ...</summary>
        protected void Sql(string sql, params object[] values)
        {
            using (SqliteConnection connection = Open())
            {
                Command(sql, connection, values).ExecuteNonQuery();
            }
        }

        /// <summary>Each row of the result, its columns joined by "|".</summary>
        protected List<string> Rows(string sql, params object[] values)
        {
            List<string> rows = new List<string>();
            using (SqliteConnection connection = Open())
            using (SqliteDataReader reader = Command(sql, connection, values).ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader[i].ToString())));
                }
            }
            return rows;
        }

        private static SqliteCommand Command(string sql, SqliteConnection connection, object[] values)
        {
            SqliteCommand command = new SqliteCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            }
            return command;
        }

        protected int AddReport(string name, string description, string sourceFile, int allowExport, string cron)
        {
            Sql("INSERT INTO REPORT (report_name, report_description, report_source_file, report_allow_export, report_cron_format) VALUES (@p0, @p1, @p2, @p3, @p4)", name, description, sourceFile, allowExport, cron);
            return int.Parse(Rows("SELECT MAX(report_id) FROM REPORT")[0]);
        }

        /// <summary>A stand-in report file, one Key=value a line.</summary>
        protected string WriteReport(string fileName, params string[] lines)
        {
            string path = Path.Combine(Dir, fileName);
            File.WriteAllLines(path, lines);
            return path;
        }

        protected static string PdfText(string path)
        {
            Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + path + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = pdftotext.StandardOutput.ReadToEnd();
            pdftotext.WaitForExit();
            return text;
        }

        protected string ErrorLog()
        {
            string path = Path.Combine(DataDir, "error.log");
            if (!File.Exists(path)) return "";
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
