/*
 * Displays one stored report in a Crystal Reports viewer. The report id is taken from frmMain when
 * the form is built. On Load, the form reads the report's row, its parameter rows and its
 * connection rows from the local SQL Server Compact database. It builds a ReportDocument from them
 * and hands that to the viewer. Parameter values pass through DynamicConvert before they are set,
 * and each connection row's logon is applied to every table. Any exception is logged through
 * frmMain and leaves the viewer without a report.
 */
using System;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CrystalDelivery
{
    public class frmReportViewer : Form
    {
        private frmMain m_Parent = null;
        /// <summary>
        /// Each stored parameter text passes through its findDynamicValue before it reaches the
        /// report.
        /// </summary>
        private DynamicConvert timeConvert = new DynamicConvert();
        private ReportDocument crDoc = new ReportDocument();
        private int reportID = 0;

        /// <summary>
        /// The id is read here, not in Load. tsbView_Click opens one viewer per selected row and
        /// moves selectedViewReport on to the next row right after each one is shown.
        /// </summary>
        public frmReportViewer(frmMain p_Parent)
        {
            InitializeComponent();
            m_Parent = p_Parent;
            reportID = m_Parent.selectedViewReport;
        }

        /// <summary>
        /// The report is loaded the way tsbExport_Click loads it: file, parameters through
        /// DynamicConvert, then the stored logon on every table. Setting ReportSource throws when
        /// a parameter has no value, and that is logged here.
        /// </summary>
        private void frmReportViewer_Load(object sender, EventArgs e)
        {
            try
            {
                using (SqlCeConnection conn = new SqlCeConnection(CrystalDelivery.Properties.Settings.Default.ConnectionString))
                {
                    conn.Open();
                    // When no REPORT row matches, the loop below never runs and both strings stay
                    // empty. The window title then becomes empty, and crDoc.Load is given an empty
                    // path.
                    SqlCeCommand cmd = new SqlCeCommand("SELECT TOP (1) * FROM REPORT WHERE report_id=@reportID", conn);
                    cmd.Parameters.AddWithValue("@reportID", reportID);
                    SqlCeDataReader sr = cmd.ExecuteReader();
                    string reportName = "", reportSourceFile = "";

                    while (sr.Read())
                    {
                        reportName = sr["report_name"].ToString();
                        reportSourceFile = sr["report_source_file"].ToString();
                    }

                    this.Text = reportName;
                    // The file has to be loaded first, because the parameter and logon steps below
                    // act on the loaded document.
                    crDoc.Load(reportSourceFile);

                    cmd = new SqlCeCommand("SELECT * FROM PARAMETER WHERE report_id=@reportID", conn);
                    cmd.Parameters.AddWithValue("@reportID", reportID);
                    sr = cmd.ExecuteReader();

                    while (sr.Read())
                    {
                        string parameterType = sr["parameter_type"].ToString();
                        string parameterName = sr["parameter_name"].ToString();
                        string parameterValue1 = sr["parameter_value1"].ToString();
                        string parameterValue2 = sr["parameter_value2"].ToString();

                        // The type text must match exactly. A row with any other parameter_type is
                        // skipped without notice, and its parameter stays unset.
                        if (parameterType == "DiscreteValue")
                        {
                            // A discrete parameter uses only parameter_value1; parameter_value2 is
                            // ignored.
                            crDoc.SetParameterValue(parameterName, timeConvert.findDynamicValue(parameterValue1));
                        }
                        else if (parameterType == "RangeValue")
                        {
                            // A new range for each row, so one range parameter never shares its
                            // bounds with another.
                            ParameterRangeValue rv = new ParameterRangeValue();
                            rv.StartValue = timeConvert.findDynamicValue(parameterValue1);
                            rv.EndValue = timeConvert.findDynamicValue(parameterValue2);
                            crDoc.SetParameterValue(parameterName, rv);
                        }
                    }

                    cmd = new SqlCeCommand("SELECT * FROM CONNECTION WHERE report_id=@reportID", conn);
                    cmd.Parameters.AddWithValue("@reportID", reportID);
                    sr = cmd.ExecuteReader();

                    while (sr.Read())
                    {
                        // Each row's logon is applied to all tables. With two rows A then B, every
                        // table gets A and then B, so the last row wins.
                        ConnectionInfo connectionInfo = new ConnectionInfo();
                        connectionInfo.DatabaseName = sr["connection_db"].ToString();
                        connectionInfo.ServerName = sr["connection_server"].ToString();
                        connectionInfo.UserID = sr["connection_username"].ToString();
                        connectionInfo.Password = sr["connection_password"].ToString();

                        foreach (Table crTable in crDoc.Database.Tables)
                        {
                            // LogOnInfo is fetched, changed and then passed back, because
                            // ApplyLogOnInfo is what makes the table use the new connection
                            // details.
                            TableLogOnInfo crTableLogOnInfo = crTable.LogOnInfo;
                            crTableLogOnInfo.ConnectionInfo = connectionInfo;
                            crTable.ApplyLogOnInfo(crTableLogOnInfo);
                        }
                    }

                    conn.Close();
                }

                // This is set last, so the viewer first sees the document with every parameter and
                // logon already in place.
                crvReport.ReportSource = crDoc;
            }
            catch (Exception ex)
            {
                m_Parent.logError(ex, "frmReportViewer_Load");
            }
        }

        #region "Designer Generated Items"

        private System.ComponentModel.IContainer components = null;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvReport;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.crvReport = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crvReport
            // 
            this.crvReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crvReport.Location = new System.Drawing.Point(0, 0);
            this.crvReport.Name = "crvReport";
            this.crvReport.Size = new System.Drawing.Size(984, 562);
            this.crvReport.TabIndex = 0;
            // 
            // frmReportViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.crvReport);
            this.Name = "frmReportViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Report Viewer";
            this.Load += new System.EventHandler(this.frmReportViewer_Load);
            this.ResumeLayout(false);

        }

        #endregion


        #endregion
    }
}
