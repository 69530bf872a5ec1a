// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: lets the viewer
// stand-in (CrystalDecisions.Windows.Forms) show the same lines the PDF export writes.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("CrystalDecisions.Windows.Forms")]
