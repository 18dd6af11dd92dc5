/*
 * Sends an XML document to an HTTP service as a multipart/form-data upload and returns the reply
 * as a PdfResult. PrintPdf builds the body as one string, encodes it as UTF-8, and posts it with a
 * proxy from Tools.GetProxy and a Basic Authorization header from setBasicAuthHeader. It then
 * copies the whole response into memory. Failures are not thrown: each outcome is reported through
 * PdfResult.Code, and PDF bytes are present only on success.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace D.Convert.Common
{
    public class PdfFop
    {
        /// <summary>
        /// The data argument is used as the XML when it holds any non-whitespace character.
        /// Otherwise dataB64 is decoded from Base64 and read as UTF-8, so a null or malformed
        /// dataB64 ends in the general catch with Code -1.
        /// </summary>
        public PdfResult PrintPdf(string data, string dataB64, string serviceUrl)
        {
            HttpWebResponse httpWebResponse;
            MemoryStream memStream;
            try
            {
                var stringBuilder = new StringBuilder();
                // Each delimiter line is the boundary declared in ContentType prefixed with "--",
                // as multipart syntax requires; the closing line also ends with "--".
                stringBuilder.Append("-----------------------------7e137832f126a");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Content-Disposition: form-data; name=\"xmlFile\"");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("Content-Type: text/xml");
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append(
                    string.IsNullOrWhiteSpace(data)
                    ? Encoding.UTF8.GetString(System.Convert.FromBase64String(dataB64))
                    : data);
                stringBuilder.Append(Environment.NewLine);
                stringBuilder.Append("-----------------------------7e137832f126a--");
                // ContentLength comes from this byte array rather than the string length, so
                // multi-byte UTF-8 characters in the XML are counted correctly.
                var dataByte = Encoding.UTF8.GetBytes(stringBuilder.ToString());
                var httpWebRequest = (HttpWebRequest)WebRequest.Create(serviceUrl);
                httpWebRequest.Proxy = Tools.GetProxy();
                setBasicAuthHeader(httpWebRequest, "<username>", "<password>");
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "multipart/form-data; boundary=---------------------------7e137832f126a";
                httpWebRequest.ContentLength = dataByte.Length;

                var stream = httpWebRequest.GetRequestStream();
                stream.Write(dataByte, 0, dataByte.Length);
                stream.Close();

                // GetResponse throws WebException for HTTP error statuses, so those replies go to
                // the WebException handler instead of the status check below.
                httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();

                var bufferedStream = new System.IO.BufferedStream(httpWebResponse.GetResponseStream());
                bufferedStream.Flush();
                memStream = new MemoryStream();
                bufferedStream.CopyTo(memStream);
                bufferedStream.Close();

                if (httpWebResponse.StatusCode != HttpStatusCode.OK)
                    return new PdfResult()
                    {
                        Code = -100,
                        Description = $"{httpWebResponse.StatusCode}{Environment.NewLine}{httpWebResponse.StatusDescription}{Environment.NewLine}{Encoding.UTF8.GetString(memStream.ToArray())}",
                        PdfData = null
                    };

                return new PdfResult()
                {
                    Code = 0,
                    Description = "OK",
                    PdfData = memStream.ToArray()
                };
            }
            catch (WebException ex)
            {
                // A WebException without a response means no HTTP reply arrived, for example after
                // a connection or name-resolution failure, so only the innermost exception message
                // is reported.
                if (ex.Response == null)
                {
                    return new PdfResult()
                    {
                        Code = -2,
                        Description = ex.GetBaseException().Message,
                        PdfData = null
                    };
                }

                // Otherwise the server's error body becomes the description, and the response is
                // closed to release the connection.
                var dataStream = ex.Response.GetResponseStream();
                string responseFromServer = dataStream != null ? new StreamReader(dataStream).ReadToEnd() : "Response stream is null.";
                ex.Response.Close();
                return new PdfResult()
                {
                    Code = -2,
                    Description = responseFromServer,
                    PdfData = null
                };
            }
            catch (Exception ex)
            {
                // Any other failure, such as an invalid URL or bad Base64 input, gives Code -1
                // with the full exception text.
                return new PdfResult()
                {
                    Code = -1,
                    Description = ex.ToString(),
                    PdfData = null
                };
            }


        }
        #region Helper


        /// <summary>
        /// Builds the Basic value by Base64-encoding "user:password" with the system default
        /// encoding; for user "a" and password "b" the header is "Basic YTpi".
        /// </summary>
        private static void setBasicAuthHeader(WebRequest request, string userName, string userPassword)
        {
            string credentials = userName + ":" + userPassword;
            credentials = System.Convert.ToBase64String(Encoding.Default.GetBytes(credentials));
            request.Headers["Authorization"] = "Basic " + credentials;
        }
        #endregion

        #region Result
        /// <summary>
        /// Code 0 means PdfData holds the response bytes. A negative Code (-100, -2 or -1) means
        /// PdfData is null and Description explains the failure.
        /// </summary>
        public class PdfResult
        {
            public int Code;
            public string Description;
            public byte[] PdfData;
        }
        #endregion

    }
}
