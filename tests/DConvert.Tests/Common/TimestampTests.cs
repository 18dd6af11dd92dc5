/*
 * Exercises Timestamp.GetTimestampResponse against a LocalHttp handler that answers with the query
 * reversed. PointTsaAt points every TimestampAuthority of the shipped configuration at one URL.
 * User builds a bare user row with a TSA id and login. The query must be posted as
 * application/timestamp-query, with Basic authorization only for authority 5. A reply of another
 * content type, an authority id missing from the configuration, or no listener gives null, with
 * the reason in ErrorMessage.
 */
using System.IO;
using System.Linq;
using D.Convert.Common;
using D.Convert.Data;
using D.Convert.Data.KonfiguraciaV31;
using Xunit;

namespace DConvert.Tests.Common
{
    public class TimestampTests : TestEnv
    {
        /// <summary>
        /// A row from NewRow, never added to its table, with only the TSA fields set.
        /// </summary>
        private static Pouzivatel.UserRow User(int tsaId)
        {
            var user = (Pouzivatel.UserRow)new Pouzivatel().User.NewRow();
            user.TsaId = tsaId;
            user.TsaLoginName = "tsa";
            user.TsaLoginPassword = "heslo";
            return user;
        }

        private static void PointTsaAt(string url)
        {
            Shipped("Konfiguracia.xml");
            var konfiguracia = Settings.Konfiguracia;
            foreach (var tsa in konfiguracia.TimestampAuthority)
                tsa.TimestampUrl = url;
            Settings.Konfiguracia = konfiguracia;
        }

        [Fact]
        public void Posts_the_query_and_returns_the_reply_with_or_without_login()
        {
            string contentType = null, authorization = null;
            byte[] query = null;
            using (var tsa = new LocalHttp(c =>
            {
                contentType = c.Request.ContentType;
                authorization = c.Request.Headers["Authorization"];
                var body = new MemoryStream();
                c.Request.InputStream.CopyTo(body);
                query = body.ToArray();
                c.Response.ContentType = "application/timestamp-reply";
                // The reversed reply is told apart from a plain echo: {1,2,3} must come back as
                // {3,2,1}.
                c.Response.OutputStream.Write(query.Reverse().ToArray(), 0, query.Length);
            }))
            {
                PointTsaAt(tsa.Url);
                var timestamp = new Timestamp();

                Assert.Equal(new byte[] { 3, 2, 1 }, timestamp.GetTimestampResponse(new byte[] { 1, 2, 3 }, User(1)));
                Assert.Equal("application/timestamp-query", contentType);
                Assert.Null(authorization);

                // Authority 5 asks for the user's login.
                Assert.Equal(new byte[] { 5, 4 }, timestamp.GetTimestampResponse(new byte[] { 4, 5 }, User(5)));
                // Basic followed by the Base64 of login:password, here tsa:heslo.
                Assert.Equal("Basic " + "tsa:heslo".ToB64(), authorization);
                Assert.Equal("", timestamp.ErrorMessage);
            }
        }

        [Fact]
        public void Wrong_reply_type_an_unknown_authority_and_no_server_give_null_with_the_reason()
        {
            // The handler answers with text/html and an empty body.
            using (var tsa = new LocalHttp(c => c.Response.ContentType = "text/html"))
            {
                PointTsaAt(tsa.Url);
                var timestamp = new Timestamp();
                Assert.Null(timestamp.GetTimestampResponse(new byte[] { 1 }, User(1)));
                Assert.Contains("Incorrect response mimetype: text/html", timestamp.ErrorMessage);

                // A fresh Timestamp for each case, so the ErrorMessage checked belongs to that
                // call alone.
                timestamp = new Timestamp();
                Assert.Null(timestamp.GetTimestampResponse(new byte[] { 1 }, User(99)));
                Assert.Contains("InvalidOperationException", timestamp.ErrorMessage);
            }

            PointTsaAt($"http://127.0.0.1:{FreePort()}/tsa");
            var offline = new Timestamp();
            Assert.Null(offline.GetTimestampResponse(new byte[] { 1 }, User(1)));
            Assert.Contains("WebException", offline.ErrorMessage);
        }
    }
}
