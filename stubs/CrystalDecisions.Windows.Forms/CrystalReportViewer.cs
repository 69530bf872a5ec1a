// Stand-in for SAP Crystal Reports' CrystalDecisions.Windows.Forms: CrystalReportViewer shows, in a
// read-only text box, the same lines the report engine stand-in writes to its PDF export.
namespace CrystalDecisions.Windows.Forms
{
    using CrystalDecisions.CrystalReports.Engine;
    using System.Windows.Forms;

    public class CrystalReportViewer : UserControl
    {
        private TextBox text;
        private object reportSource;

        public CrystalReportViewer()
        {
            text = new TextBox();
            text.Multiline = true;
            text.ReadOnly = true;
            text.ScrollBars = ScrollBars.Both;
            text.WordWrap = false;
            text.Dock = DockStyle.Fill;
            Controls.Add(text);
        }

        /// <summary>
        /// Setting a ReportDocument shows its lines; it throws "Missing parameter values." when a
        /// main-report parameter has no value.
        /// </summary>
        public object ReportSource
        {
            get
            {
                return reportSource;
            }
            set
            {
                ReportDocument document = value as ReportDocument;
                text.Lines = document != null ? document.GetLines() : new string[0];
                reportSource = value;
            }
        }
    }
}
