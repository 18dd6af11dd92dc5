/*
 * Posts a time-stamp query (MIME type application/timestamp-query) to a configured time-stamp
 * authority over HTTP and returns the raw reply bytes. GetTimestampResponse finds the authority by
 * the user's TsaId and picks one of three authentication modes: none, a TLS client certificate
 * (from a file or the Windows store), or HTTP Basic login. It runs the matching helper on a
 * thread-pool task and blocks until the task finishes. The certificate helpers all end in the
 * overload that takes an X509Certificate. That overload and the login helper both send the body
 * and hand the request to GetHttpWebResponseBytesAsync. Errors are not thrown to the caller: each
 * layer appends exception text to ErrorMessage and returns null, so a null result means
 * ErrorMessage should be read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using D.Convert.Data.KonfiguraciaV31;
using static D.Convert.Data.Pouzivatel;

namespace D.Convert.Common
{
    public class Timestamp
    {
        #region Private constants

        // ReSharper disable InconsistentNaming
        private const string TS_QUERY_MIME_TYPE = "application/timestamp-query";
        /// <summary>
        /// GetHttpWebResponseBytesAsync rejects any response whose Content-Type differs from this
        /// value, ignoring case.
        /// </summary>
        private const string TS_REPLY_MIME_TYPE = "application/timestamp-reply";
        /// <summary>
        /// Feeds the CancellationTokenSource in GetTimestampResponse.
        /// </summary>
        private const int TS_TIMEOUT_SECONDS = 90;
        // ReSharper restore InconsistentNaming
        #endregion

        #region Public methods
        public byte[] GetTimestampResponse(byte[] tsRequest, UserRow selectedUser)
        {
            try
            {
                // First throws when no configured authority has the user's TsaId; the catch below
                // turns that into a null result with the exception text in ErrorMessage.
                var configTsa = Settings.Konfiguracia.TimestampAuthority.First(tsa => tsa.Id == selectedUser.TsaId);

                // The timer starts here, but the token goes only to Task.Run. It can stop a task
                // that has not yet started, but it is not passed to the web request.
                var cancelTokenSource = new CancellationTokenSource(TimeSpan.FromSeconds(TS_TIMEOUT_SECONDS));

                // Stays null when AuthType matches none of the three modes, so the method returns
                // null without adding anything to ErrorMessage.
                Task<byte[]> task = null;
                if (configTsa.AuthType == (int)Konfiguracia.TimestampAuthorityAuthType.NoLogin)
                {
                    // With two arguments this resolves to the overload taking an X509Certificate,
                    // using its null default, so the request is sent without a client certificate.
                    task = Task.Run(() => GetTimestampWithCertificateAsync(tsRequest, configTsa.TimestampUrl), cancelTokenSource.Token);
                }
                else if (configTsa.AuthType == (int)Konfiguracia.TimestampAuthorityAuthType.CertLogin)
                {
                    switch (selectedUser.TsSslCertLocation)
                    {
                        case (int)Konfiguracia.TimestampAuthorityCertLocation.File:
                            // Three strings pick the overload that treats TsSslCert as a
                            // certificate file path; an empty path sends no certificate.
                            task = Task.Run(() => GetTimestampWithCertificateAsync(tsRequest, selectedUser.TsSslCert, configTsa.TimestampUrl), cancelTokenSource.Token);
                            break;

                        case (int)Konfiguracia.TimestampAuthorityCertLocation.WindowsStore:
                            // The user has no stored issuer or serial, so a certificate is chosen
                            // interactively and used for this call only.
                            if (selectedUser.TsSslCertIssuer == null || selectedUser.TsSslCertSerial == null) //zatial nemame dotiahnute v konfigu certifikat, tak spravime enumeraciu
                            {
                                var path = Path.Combine(Settings.PathToExeFolder, "certificatefilter.xml");
                                // Filters are read from the file only once: when the file exists
                                // and ConfigReader.CertFilters is still empty.
                                if (File.Exists(path) && (ConfigReader.CertFilters == null || ConfigReader.CertFilters.Count == 0))
                                {
                                    ConfigReader.CertFilters = new CertificateFilters(File.ReadAllText(path));
                                }

                                // The "-" id makes the dialog open with "no filter" selected, even
                                // when a filter is marked as the default. The dialog runs
                                // synchronously on the calling thread, before any task is created.
                                var frm = new frmEnumCerts("-");
                                if (frm.ShowDialog() != DialogResult.OK)
                                {
                                    // Caught below like any other failure, so a cancelled dialog
                                    // also yields null and an entry in ErrorMessage.
                                    throw new OperationCanceledException("Operácia zrušená používateľom.");
                                }

                                task = Task.Run(() => GetTimestampWithCertificateAsync(tsRequest, frm.Issuer, frm.SerialNumber, configTsa.TimestampUrl),
                                    cancelTokenSource.Token);
                            }
                            else
                            {
                                task = Task.Run(() => GetTimestampWithCertificateAsync(tsRequest, selectedUser.TsSslCertIssuer, selectedUser.TsSslCertSerial, configTsa.TimestampUrl), cancelTokenSource.Token);
                            }

                            break;

                        default:
                            throw new NotSupportedException("Nepodporované úložisko pre certifikáty časových pečiatok");
                    }
                }
                else if (configTsa.AuthType == (int)Konfiguracia.TimestampAuthorityAuthType.UserLogin)
                {
                    // The user name and password are sent as an HTTP Basic Authorization header.
                    task = Task.Run(() => GetTimestampWithLoginAsync(tsRequest, selectedUser.TsaLoginName, selectedUser.TsaLoginPassword, configTsa.TimestampUrl),
                                                cancelTokenSource.Token);
                }


                // GetAwaiter().GetResult() rethrows the task's own exception rather than an
                // AggregateException, so argument checks in the helpers land in the catch below.
                return task?.GetAwaiter().GetResult();
            }
            catch (Exception ep)
            {
                // Appends rather than replaces, so text from earlier calls on the same instance
                // stays in ErrorMessage.
                ErrorMessage += ep.ToString();
                return null;
            }
        }

        /// <summary>
        /// Loads the whole file into an X509Certificate; a null or empty path sends the request
        /// without a client certificate.
        /// </summary>
        private async Task<byte[]> GetTimestampWithCertificateAsync(byte[] tsRequest, string clientCertPath, string tsUrl)
        {
            X509Certificate tsCertificate = null;
            if (!string.IsNullOrEmpty(clientCertPath))
            {
                tsCertificate = new X509Certificate(File.ReadAllBytes(clientCertPath));
            }

            return await GetTimestampWithCertificateAsync(tsRequest, tsUrl, tsCertificate).ConfigureAwait(false);
        }

        /// <summary>
        /// Uzyskanie časovej pečiatky pre data pomocou TSA servera s autorizáciou pomocou TLS certifikátu.
        /// </summary>
        /// <param name="tsRequest">TSQ dáta.</param>
        /// <param name="tsUrl">URL TSA servera.</param>
        /// <param name="clientCertIssuer">Vydavateľ certifikátu slúžiaceho k autentifikácii voči TSA serveru.</param>
        /// <param name="clientCertSerial">Sériové číslo Certifikátu.</param>
        /// <returns>Byte-sekvenciu vygenerovanej TSR odpovede.</returns>
        private async Task<byte[]> GetTimestampWithCertificateAsync(byte[] tsRequest, string clientCertIssuer, string clientCertSerial, string tsUrl)
        {
            if (tsRequest == null)
            {
                throw new ArgumentNullException("tsRequest");
            }

            if (string.IsNullOrWhiteSpace(tsUrl))
            {
                throw new ArgumentNullException("tsUrl");
            }

            // If either the serial or the issuer is blank, the request is sent without a
            // certificate. Otherwise the certificate is looked up in the current user's personal
            // store.
            return (string.IsNullOrWhiteSpace(clientCertSerial) || string.IsNullOrWhiteSpace(clientCertIssuer)) ?
                await GetTimestampWithCertificateAsync(tsRequest, tsUrl, (X509Certificate)null).ConfigureAwait(false) :
                await GetTimestampWithCertificateAsync(tsRequest, tsUrl, Tools.GetCertificateFromStore(clientCertIssuer, clientCertSerial, true, StoreName.My, StoreLocation.CurrentUser))
                    .ConfigureAwait(false);
        }

        /// <summary>
        /// All certificate paths end here. The argument checks sit outside the try, so their
        /// exceptions reach GetTimestampResponse instead of this method's catch.
        /// </summary>
        private async Task<byte[]> GetTimestampWithCertificateAsync(byte[] tsRequest, string tsUrl, X509Certificate tsCertificate = null)
        {
            if (tsRequest == null)
            {
                throw new ArgumentNullException("tsRequest");
            }

            if (tsRequest.Length == 0)
            {
                throw new ArgumentException(@"Value cannot be an empty collection.", "tsRequest");
            }

            if (string.IsNullOrWhiteSpace(tsUrl))
            {
                throw new ArgumentException(@"Value cannot be null or whitespace.", "tsUrl");
            }

            try
            {
                var request = WebRequest.CreateHttp(tsUrl);
                // HttpWebRequest requires that the bytes written to the request stream equal this
                // declared length.
                request.ContentLength = tsRequest.Length;
                request.Method = "POST";
                request.ContentType = TS_QUERY_MIME_TYPE;
                request.Proxy = Tools.GetProxy();
                if (tsCertificate != null)
                {
                    request.ClientCertificates.Add(tsCertificate);
                }

                // Opening the request stream connects synchronously, even though the method is
                // async.
                var stream = request.GetRequestStream(); // Get request stream
                stream.Write(tsRequest, 0, tsRequest.Length); // Write request to stream
                // Closing finishes the request body before the response is requested.
                stream.Close();

                return await GetHttpWebResponseBytesAsync(request).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Adds the URL so the log shows which authority failed.
                ErrorMessage += ex + Environment.NewLine + "url=" + tsUrl;
                return null;
            }
        }

        /// <summary>
        /// Same flow as the certificate overload, but authenticates with Basic credentials instead
        /// of a client certificate.
        /// </summary>
        private async Task<byte[]> GetTimestampWithLoginAsync(byte[] tsRequest, string userName, string userPassword, string tsUrl)
        {
            if (tsRequest == null)
            {
                throw new ArgumentNullException("tsRequest");
            }

            if (string.IsNullOrEmpty(tsUrl))
            {
                throw new ArgumentNullException("tsUrl");
            }

            try
            {
                var request = WebRequest.CreateHttp(tsUrl);
                request.ContentLength = tsRequest.Length;
                request.Method = "POST";
                request.ContentType = TS_QUERY_MIME_TYPE;
                // The Basic scheme encodes "user:password" as one string. A colon inside the user
                // name would therefore shift the split on the server side.
                var credentials = (userName + ":" + userPassword).ToB64();
                request.Headers.Add(HttpRequestHeader.Authorization, @"Basic " + credentials);
                request.Proxy = Tools.GetProxy();

                var stream = request.GetRequestStream(); // Get request stream
                stream.Write(tsRequest, 0, tsRequest.Length); // Write request to stream
                stream.Close();

                return await GetHttpWebResponseBytesAsync(request).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                ErrorMessage += ex + Environment.NewLine + "url=" + tsUrl;
                return null;
            }
        }

        /// <summary>
        /// Starts empty and only grows; nothing in this class clears it.
        /// </summary>
        public string ErrorMessage { get; private set; } = "";
        #endregion

        #region Private methods
        /// <summary>
        /// Awaits the response, checks its content type, and copies the body into memory. Any
        /// failure, including the WebException HttpWebRequest raises for error status codes,
        /// becomes null plus text in ErrorMessage.
        /// </summary>
        private async Task<byte[]> GetHttpWebResponseBytesAsync(HttpWebRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            try
            {
                // Get response from TS server
                var response = (HttpWebResponse)await request.GetResponseAsync().ConfigureAwait(false);

                if (!string.Equals(response.ContentType, TS_REPLY_MIME_TYPE, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception(@"Incorrect response mimetype: " + response.ContentType + @".");
                }

                // Parse response stream into memory stream
                var memoryStream = new MemoryStream();
                var stream = response.GetResponseStream();
                // A null response stream leaves memoryStream empty, so an empty array is returned
                // instead of null.
                if (stream != null)
                {
                    stream.Flush();
                    stream.CopyTo(memoryStream);
                    stream.Close();
                }

                response.Close();

                // Return timestamp response
                return memoryStream.ToArray();
            }
            catch (Exception ex)
            {
                // Records the request URI along with the exception text.
                ErrorMessage += ex + Environment.NewLine + @"RequestUri=" + request.RequestUri;
                return null;
            }
        }
        #endregion
    }
}
