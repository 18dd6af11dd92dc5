// Stand-in PDF print service: a plain renderer that writes the text of the posted XML (form field xmlFile) into a PDF, line by line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace DConvert.Services
{
    public static class PrintService
    {
        const int Columns = 95, LinesPerPage = 66;

        public static void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string boundary = Regex.Match(request.ContentType ?? "", "boundary=\"?([^\";]+)").Groups[1].Value;
            // The part's headers end with an empty line, and the part with a line break before the next boundary.
            Match part = Regex.Match(body, "name=\"xmlFile\".*?\\r?\\n\\r?\\n(.*?)\\r?\\n--" + Regex.Escape(boundary), RegexOptions.Singleline);
            if (request.HttpMethod != "POST" || boundary == "" || !part.Success)
            {
                TimestampAuthority.Text(context.Response, 400, "POST multipart/form-data with the XML in the field xmlFile.");
                return;
            }
            string text;
            try
            {
                text = XDocument.Parse(part.Groups[1].Value).ToString();
            }
            catch (XmlException e)
            {
                TimestampAuthority.Text(context.Response, 400, "The file is not XML: " + e.Message);
                return;
            }
            byte[] pdf = Pdf(text.Split('\n').SelectMany(Wrap).ToList());
            context.Response.ContentType = "application/pdf";
            context.Response.OutputStream.Write(pdf, 0, pdf.Length);
        }

        static IEnumerable<string> Wrap(string line)
        {
            line = line.TrimEnd('\r');
            do
            {
                yield return line.Length > Columns ? line.Substring(0, Columns) : line;
                line = line.Length > Columns ? line.Substring(Columns) : "";
            }
            while (line.Length > 0);
        }

        /// <summary>
        /// A4 pages in Courier with WinAnsi encoding; a letter that it lacks is written without its accent.
        /// </summary>
        static byte[] Pdf(List<string> lines)
        {
            var pages = new List<string>();
            for (int first = 0; first < lines.Count; first += LinesPerPage)
                pages.Add("BT /F1 9 Tf 12 TL 40 800 Td " + string.Concat(lines.Skip(first).Take(LinesPerPage).Select(l => "(" + Escape(l) + ") Tj T* ")) + "ET");

            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Concat(pages.Select((p, i) => (4 + 2 * i) + " 0 R ")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>",
            };
            for (int i = 0; i < pages.Count; i++)
            {
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objects.Add("<< /Length " + pages[i].Length + " >>\nstream\n" + pages[i] + "\nendstream");
            }

            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        /// <summary>
        /// A PDF string in ASCII: the WinAnsi code of each letter, as an octal escape above 126.
        /// </summary>
        static string Escape(string line)
        {
            Encoding winAnsi = Encoding.GetEncoding(1252, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
            var escaped = new StringBuilder();
            foreach (char letter in line)
            {
                byte code;
                try
                {
                    code = winAnsi.GetBytes(new[] { letter })[0];
                }
                catch (EncoderFallbackException)
                {
                    char plain = letter.ToString().Normalize(NormalizationForm.FormD)[0];
                    code = (byte)(plain < 128 ? plain : '?');
                }
                if (code == '(' || code == ')' || code == '\\')
                    escaped.Append('\\').Append((char)code);
                else if (code < 32 || code > 126)
                    escaped.Append('\\').Append(Convert.ToString(code, 8).PadLeft(3, '0'));
                else
                    escaped.Append((char)code);
            }
            return escaped.ToString();
        }
    }
}
