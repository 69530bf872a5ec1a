// Stand-in for SAP Crystal Reports' CrystalDecisions.CrystalReports.Engine: in place of the
// report renderer, writes a one-page PDF with one Helvetica text line per given line.
namespace CrystalDecisions.CrystalReports.Engine
{
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    internal static class PdfFile
    {
        private static readonly Encoding Latin1 = Encoding.GetEncoding("iso-8859-1");

        internal static void Write(string path, string[] lines)
        {
            StringBuilder content = new StringBuilder();
            // Lines start at y=756 and step down 14 points each, so by the 56th line the baseline
            // is below the page's bottom edge. This stub never adds a second page, whereas a
            // Crystal Reports PDF export paginates.
            content.Append("BT\n/F1 12 Tf\n14 TL\n72 756 Td\n");
            foreach (string line in lines)
            {
                content.Append("(").Append(Escape(line)).Append(") Tj T*\n");
            }
            content.Append("ET\n");
            byte[] stream = Latin1.GetBytes(content.ToString());

            MemoryStream pdf = new MemoryStream();
            List<long> offsets = new List<long>();
            Append(pdf, "%PDF-1.4\n");

            offsets.Add(pdf.Length);
            Append(pdf, "1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            offsets.Add(pdf.Length);
            Append(pdf, "2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n");
            offsets.Add(pdf.Length);
            Append(pdf, "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>\nendobj\n");
            offsets.Add(pdf.Length);
            Append(pdf, "4 0 obj\n<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>\nendobj\n");
            offsets.Add(pdf.Length);
            Append(pdf, "5 0 obj\n<< /Length " + stream.Length + " >>\nstream\n");
            pdf.Write(stream, 0, stream.Length);
            Append(pdf, "endstream\nendobj\n");

            long xref = pdf.Length;
            Append(pdf, "xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long offset in offsets)
            {
                Append(pdf, offset.ToString("D10") + " 00000 n \n");
            }
            Append(pdf, "trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");

            File.WriteAllBytes(path, pdf.ToArray());
        }

        private static void Append(MemoryStream pdf, string text)
        {
            byte[] bytes = Latin1.GetBytes(text);
            pdf.Write(bytes, 0, bytes.Length);
        }

        private static string Escape(string text)
        {
            return text.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
    }
}
