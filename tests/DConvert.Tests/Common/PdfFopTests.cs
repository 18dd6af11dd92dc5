/*
 * Runs PdfFop.PrintPdf against a LocalHttp handler on this machine. The XML is given as Base64 and
 * must reach the service as the xmlFile part of a multipart form. The reply body comes back as
 * PdfData with Code 0. A 500 reply or a port with no listener gives -2 and no data, and Base64
 * that does not decode gives -1.
 */
using System.IO;
using System.Text;
using D.Convert.Common;
using Xunit;

namespace DConvert.Tests.Common
{
    public class PdfFopTests : TestEnv
    {
        [Fact]
        public void Sends_the_xml_as_a_form_field_and_returns_the_pdf()
        {
            Shipped("Konfiguracia.xml");
            string body = null, contentType = null;
            using (var service = new LocalHttp(c =>
            {
                contentType = c.Request.ContentType;
                body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
                var pdf = Encoding.ASCII.GetBytes("%PDF-1.4");
                c.Response.ContentType = "application/pdf";
                c.Response.OutputStream.Write(pdf, 0, pdf.Length);
            }))
            {
                // The XML goes in as the second argument, Base64 encoded; the body read as UTF-8
                // must hold it decoded with its accented letters intact.
                var result = new PdfFop().PrintPdf(null, "<doložka>á</doložka>".ToB64(), service.Url);

                Assert.Equal(0, result.Code);
                Assert.Equal("%PDF-1.4", Encoding.ASCII.GetString(result.PdfData));
                Assert.StartsWith("multipart/form-data; boundary=", contentType);
                Assert.Contains("Content-Disposition: form-data; name=\"xmlFile\"", body);
                Assert.Contains("<doložka>á</doložka>", body);
            }
        }

        [Fact]
        public void A_refusing_or_missing_service_gives_an_error_code()
        {
            Shipped("Konfiguracia.xml");
            using (var service = new LocalHttp(c => { c.Response.StatusCode = 500; }))
            {
                var refused = new PdfFop().PrintPdf("<a/>", null, service.Url);
                Assert.Equal(-2, refused.Code);
                Assert.Null(refused.PdfData);
            }

            Assert.Equal(-2, new PdfFop().PrintPdf("<a/>", null, $"http://127.0.0.1:{FreePort()}/pdf").Code);
            // The Base64 text is invalid, so the result is -1 and not -2, even though nothing
            // listens on port 1.
            Assert.Equal(-1, new PdfFop().PrintPdf(null, "neplatné base64", "http://127.0.0.1:1/").Code);
        }
    }
}
