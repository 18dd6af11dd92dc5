/*
 * Checks the verifier classes against the verification services supplied by the shared
 * ServicesFixture. Each test writes signed documents to a temporary folder and passes their paths
 * to Verify. The tests cover four points: routing of ZEP and other documents to the matching
 * service, the status of a valid and an altered document, the TL indication and subindication, and
 * how a service refusal reaches the caller.
 */
using System;
using System.IO;
using System.Text;
using ICAVerifyWithZEPClientNET;
using ConnectionParameters = SelroLix.ConnectionParameters;
using SelroLix.Exceptions;
using Xunit;
using Status = ICAVerifyWithZEPClientNET.VerificationReport.VerificationStatus;
using Indication = ICAVerifyWithZEPClientNET.VerificationReportTL.IndicationType;

namespace DConvert.Tests.Verification
{
    /// <summary>
    /// Test classes in this collection share one ServicesFixture and do not run in parallel with
    /// each other.
    /// </summary>
    [Collection("services")]
    public class VerifierTests : IDisposable
    {
        readonly ServicesFixture services;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and Dispose
        /// deletes it with all its contents.
        /// </summary>
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dconvert-tests", Guid.NewGuid().ToString("N"))).FullName;

        public VerifierTests(ServicesFixture services)
        {
            this.services = services;
        }

        public void Dispose() => Directory.Delete(folder, true);

        /// <summary>
        /// The clientId default can be overridden with null to make a service refuse the request.
        /// </summary>
        ConnectionParameters Connection(string service, string clientId = "dconvert-test") =>
            new ConnectionParameters { ServerURI = services.Url(service), ClientID = clientId };

        /// <summary>
        /// A new random file name for each call keeps the valid and altered documents from
        /// overwriting each other.
        /// </summary>
        string Saved(byte[] document)
        {
            string path = Path.Combine(folder, Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(path, document);
            return path;
        }

        static readonly byte[] Other = Encoding.UTF8.GetBytes("Potvrdenie o zaplatení, 13. 3. 2024");

        [Theory]
        [InlineData("doklad.xzep")]
        [InlineData("doklad.xml")]
        public void Verifier_sends_ZEP_documents_to_the_ZEP_service_and_others_to_the_fides_service(string name)
        {
            // Each service refuses the other's kind of document, so a document sent the wrong way gives no status.
            var verifier = new Verifier(Connection("DORTELORVerify"), Connection("VerifyZEP"), null, null);
            // The extension picks the kind of document to build, and the same name tells the
            // verifier which service to use.
            bool zep = name.EndsWith(".xzep");

            byte[] xades = Signed.Xades("Potvrdenie 12. 3. 2024");
            VerificationReport valid = verifier.Verify(Saved(zep ? Signed.Xzep(Signed.Text, Signed.Text) : xades), name);
            // The XML is altered after signing, so its signature no longer matches the content.
            VerificationReport tampered = verifier.Verify(Saved(zep ? Signed.Xzep(Signed.Text, Other)
                : Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(xades).Replace("12. 3.", "13. 3."))), name);

            Assert.Equal(Status.Valid, valid.Status);
            Assert.Contains("CN=Test signer", Encoding.UTF8.GetString(valid.XmlReport));
            Assert.Equal(Status.Invalid, tampered.Status);
        }

        [Fact]
        public void VerifierTL_gives_the_indication_of_a_valid_and_of_a_tampered_container()
        {
            var verifier = new VerifierTL(Connection("DORTELORVerify"), null, null);

            // The two containers differ only in their second argument, Other instead of
            // Signed.Text.
            VerificationReportTL valid = verifier.Verify(Saved(Signed.Asic(Signed.Text, Signed.Text)), "doklad.asice", null);
            VerificationReportTL tampered = verifier.Verify(Saved(Signed.Asic(Signed.Text, Other)), "doklad.asice", null);

            Assert.Equal(Indication.TotalPassed, valid.Indication);
            Assert.Equal(VerificationReportTL.SubIndicationType.NONE, valid.SubIndication);
            Assert.Equal(Indication.TotalFailed, tampered.Indication);
            Assert.Equal(VerificationReportTL.SubIndicationType.OTHER, tampered.SubIndication);
        }

        [Fact]
        public void A_refusal_of_the_service_reaches_the_wizard_as_the_library_raised_it()
        {
            // The null ClientID goes to the fides connection, which a .p7m document should reach,
            // so that service refuses the request.
            var verifier = new Verifier(Connection("DORTELORVerify", null), Connection("VerifyZEP"), null, null);

            var error = Assert.Throws<DORTELORVerifyException>(() => verifier.Verify(Saved(Signed.Cades(Signed.Text)), "doklad.p7m"));

            // The Source and message show that the library's exception is passed on without being
            // wrapped.
            Assert.Equal("SelroLixNET", error.Source);
            Assert.StartsWith("VerifySigSvcWebServiceException", error.Message);
        }
    }
}
