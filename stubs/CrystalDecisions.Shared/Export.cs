// Stand-in for SAP Crystal Reports' CrystalDecisions.Shared: the export settings the program puts
// on a report before the engine stand-in writes it to disk as PDF.
namespace CrystalDecisions.Shared
{
    public enum ExportDestinationType
    {
        NoDestination,
        DiskFile
    }

    public enum ExportFormatType
    {
        NoFormat,
        PortableDocFormat
    }

    public class ExportOptions
    {
        public ExportDestinationType ExportDestinationType { get; set; }

        public ExportFormatType ExportFormatType { get; set; }

        public object DestinationOptions { get; set; }

        public object FormatOptions { get; set; }
    }

    public class DiskFileDestinationOptions
    {
        public string DiskFileName { get; set; }
    }

    public class PdfRtfWordFormatOptions
    {
    }
}
