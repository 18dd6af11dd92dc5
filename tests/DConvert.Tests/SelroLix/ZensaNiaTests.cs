/*
 * Exercises the ZensaNia verifiers against the services started by the shared fixture. Connection
 * points a verifier at the fixture's DORTELORVerify URL with a client ID, and Status reads
 * Result/Status out of the returned XML protocol. The tests cover each signature kind, S/MIME,
 * certificates, timestamps, ASiC document extraction and the two processed-result verifiers. They
 * also cover verifiers built from config files, including certificate auto-renew, and the error
 * codes 103, 105, 107 and 108 carried by DORTELORVerifyException.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using DConvert.Tests.Verification;
using SelroLix;
using SelroLix.Exceptions;
using Xunit;

namespace DConvert.Tests.SelroLix
{
    [Collection("services")]
    public class ZensaNiaTests
    {
        readonly ServicesFixture services;

        public ZensaNiaTests(ServicesFixture services)
        {
            this.services = services;
        }

        /// <summary>
        /// "dconvert-test" is the client ID the tests expect the service to accept. The 107 test
        /// passes null to be refused.
        /// </summary>
        ConnectionParameters Connection(string clientId = "dconvert-test") =>
            new ConnectionParameters { ServerURI = services.Url("DORTELORVerify"), ClientID = clientId };

        /// <summary>
        /// Parses the protocol as UTF-8 XML and takes Result/Status under its root. A protocol
        /// without them throws here instead of failing an assertion.
        /// </summary>
        static string Status(VerificationReport report) => (string)XElement.Parse(Encoding.UTF8.GetString(report.Protocol)).Element("Result").Element("Status");

        /// <summary>
        /// Rewrites "12. 3." as "13. 3." in the decoded bytes. This changes documents that carry
        /// the text in clear, such as XAdES, the detached S/MIME entity or the raw text, but not
        /// Base64 bodies.
        /// </summary>
        static byte[] Tampered(byte[] document) => Encoding.UTF8.GetBytes(Encoding.UTF8.GetString(document).Replace("12. 3.", "13. 3."));

        [Theory]
        [InlineData("xades")]
        [InlineData("cades")]
        [InlineData("asic")]
        public void Verify_checks_the_signature_of_each_kind_of_document(string kind)
        {
            // CAdES embeds the content, and the ASiC packs the same bytes it signs, so all three
            // should verify.
            byte[] document = kind == "xades" ? Signed.Xades("Potvrdenie 12. 3. 2024")
                : kind == "cades" ? Signed.Cades(Signed.Text)
                : Signed.Asic(Signed.Text, Signed.Text);

            // The kind becomes the file extension passed with the document.
            VerificationReport report = new ZensaNia(Connection(), null).Verify(document, "doklad." + kind, null);

            Assert.Equal("VALID", Status(report));
            Assert.Contains("CN=Test signer", Encoding.UTF8.GetString(report.Protocol));
        }

        [Fact]
        public void VerifySMIME_checks_a_message_signed_detached_or_holding_its_content()
        {
            var verifier = new ZensaNia(Connection(), null);

            Assert.Equal("VALID", Status(verifier.VerifySMIME(Signed.Smime(Signed.Text, true), "doklad.eml", null)));
            Assert.Equal("VALID", Status(verifier.VerifySMIME(Signed.Smime(Signed.Text, false), "doklad.eml", null)));
            // Only the clear-text entity of the detached message changes, so the unchanged
            // signature no longer matches.
            Assert.Equal("INVALID", Status(verifier.VerifySMIME(Tampered(Signed.Smime(Signed.Text, true)), "doklad.eml", null)));
        }

        [Fact]
        public void VerifyCertificate_reports_a_valid_certificate()
        {
            // Checks the self-signed PEM certificate at the current time.
            Assert.Equal("VALID", Status(new ZensaNia(Connection(), null).VerifyCertificate(Signed.Pem, DateTime.UtcNow)));
        }

        [Fact]
        public void VerifyTimeStamp_checks_the_token_against_the_document()
        {
            var verifier = new ZensaNia(Connection(), null);
            byte[] token = Signed.TimeStamp(Signed.Text);

            Assert.Equal("VALID", Status(verifier.VerifyTimeStamp(token, Signed.Text, null)));
            // The same token over different bytes must report INVALID, because its hash no longer
            // matches.
            Assert.Equal("INVALID", Status(verifier.VerifyTimeStamp(token, Encoding.UTF8.GetBytes("iný dokument"), null)));
        }

        [Fact]
        public void VerifyAsicWithDocuments_returns_the_documents_of_the_container()
        {
            VerificationReportWithDocuments report = new ZensaNia(Connection(), null).VerifyAsicWithDocuments(Signed.Asic(Signed.Text, Signed.Text), "doklad.asice", null);

            // Exactly one document must come back, so META-INF/signatures0.xml is not counted as a
            // document.
            Document document = Assert.Single(report.Documents);
            Assert.Equal("doklad.txt", document.Uri);
            Assert.Equal(Signed.Text, document.Content);
            Assert.Equal("VALID", (string)XElement.Parse(Encoding.UTF8.GetString(report.Protocol)).Element("Result").Element("Status"));
        }

        [Fact]
        public void ProcessedResult_Verify_gives_the_status_of_a_valid_and_of_a_tampered_document()
        {
            var verifier = new ZensaNiaProcessedResult(Connection(), null);
            byte[] document = Signed.Xades("Potvrdenie 12. 3. 2024");

            Assert.Equal(ProcessedVerificationReport.VerificationStatus.VALID, verifier.Verify(document, "doklad.xml", null).Status);
            ProcessedVerificationReport tampered = verifier.Verify(Tampered(document), "doklad.xml", null);
            Assert.Equal(ProcessedVerificationReport.VerificationStatus.INVALID, tampered.Status);
            Assert.Equal("The XML signature does not verify.", tampered.Reason);
        }

        [Fact]
        public void ProcessedResultTL_Verify_gives_the_indication_of_a_valid_and_of_a_tampered_document()
        {
            var verifier = new ZensaNiaProcessedResultTL(Connection(), null);
            byte[] document = Signed.Asic(Signed.Text, Signed.Text);

            Assert.Equal(ProcessedVerificationReportTL.VerificationIndication.TOTAL_PASSED, verifier.Verify(document, "doklad.asice", null).Indication);
            // Packing tampered text under a signature over the original makes the digest check
            // fail, reported as TOTAL_FAILED with HASH_FAILURE.
            ProcessedVerificationReportTL tampered = verifier.Verify(Signed.Asic(Signed.Text, Tampered(Signed.Text)), "doklad.asice", null);
            Assert.Equal(ProcessedVerificationReportTL.VerificationIndication.TOTAL_FAILED, tampered.Indication);
            Assert.Equal(ProcessedVerificationReportTL.VerificationSubIndication.HASH_FAILURE, tampered.SubIndication);
        }

        /// <summary>
        /// Writes a config under a random temp name, with the service and renew fragments inserted
        /// verbatim, and returns its path.
        /// </summary>
        string Config(string service, string authentication, string renew = "")
        {
            string path = Path.Combine(Path.GetTempPath(), "zensania-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<Config><ClientID>dconvert-test</ClientID>" + service + "<Authentication>" + authentication + "</Authentication>" + renew + "</Config>");
            return path;
        }

        /// <summary>
        /// The URL carries no port; Port gives the fixture's port, which the next test expects in
        /// ServerPort.
        /// </summary>
        string Service => "<Service><URL>http://127.0.0.1/DORTELORVerify</URL><Port>" + services.Port + "</Port></Service>";

        [Fact]
        public void A_verifier_made_from_a_config_file_uses_its_service()
        {
            var verifier = new ZensaNia(Config(Service, "<AuthenticationMethod>None</AuthenticationMethod>"));

            Assert.Equal(services.Port, verifier.ConnectionParameters.ServerPort);
            Assert.Equal("VALID", Status(verifier.Verify(Signed.Cades(Signed.Text), "doklad.p7m", null)));
        }

        [Fact]
        public void With_auto_renew_the_client_certificate_comes_from_the_renew_store()
        {
            // The PFX file is put beside the store directory, in its parent, named after it with
            // ".p12".
            string store = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "irc-" + Guid.NewGuid().ToString("N"))).FullName;
            string pfx = Path.Combine(store, "..", Path.GetFileName(store) + ".p12");
            File.WriteAllBytes(pfx, Signed.Pfx);
            // 43200 minutes is thirty days, the span the test certificate is valid for. The test
            // expects construction to copy the PFX into the store as certificate.p12 and raise no
            // AlertIRC, and the verifier then to use the test signer as its client certificate.
            string config = Config(Service,
                "<AuthenticationMethod>Certificate</AuthenticationMethod><CertificateAuthentication><Certificate>" + pfx + "</Certificate><Password>heslo</Password></CertificateAuthentication>",
                "<RenewClient><AutoRenew>1</AutoRenew><StorePath>" + store + "</StorePath><MinutesToExpire>43200</MinutesToExpire><MinMinutesToReceive>5</MinMinutesToReceive>"
                + "<MaxMinutesToReceive>60</MaxMinutesToReceive><MaxRenewAttempts>3</MaxRenewAttempts><RenewUrl>http://127.0.0.1:" + services.Port + "/renew</RenewUrl></RenewClient>");

            var verifier = new ZensaNia(config);
            Assert.Null(verifier.AlertIRC);
            Assert.Equal(Signed.Pfx, File.ReadAllBytes(Path.Combine(store, "certificate.p12")));

            Assert.Equal("VALID", Status(verifier.Verify(Signed.Cades(Signed.Text), "doklad.p7m", null)));
            Assert.Equal(Signed.Signer.Thumbprint, verifier.ConnectionParameters.ClientCertificate.Thumbprint);
        }

        /// <summary>
        /// Fails unless exactly DORTELORVerifyException is thrown, and returns its ErrorCode.
        /// </summary>
        static int ErrorCode(Action action) => Assert.Throws<DORTELORVerifyException>(action).ErrorCode;

        [Fact]
        public void Documents_that_are_no_supported_signature_give_103()
        {
            var verifier = new ZensaNia(Connection(), null);

            // Both plain text and an XZEP envelope count as unsupported and give 103.
            Assert.Equal(103, ErrorCode(() => verifier.Verify(Signed.Text, "doklad.txt", null)));
            Assert.Equal(103, ErrorCode(() => verifier.Verify(Signed.Xzep(Signed.Text, Signed.Text), "doklad.xzep", null)));
        }

        [Fact]
        public void A_config_file_without_its_service_gives_105()
        {
            // A config with no Service element and one with an unknown authentication method both
            // give 105 at construction.
            Assert.Equal(105, ErrorCode(() => new ZensaNia(Config("", "<AuthenticationMethod>None</AuthenticationMethod>"))));
            Assert.Equal(105, ErrorCode(() => new ZensaNia(Config(Service, "<AuthenticationMethod>Kerberos</AuthenticationMethod>"))));
        }

        [Fact]
        public void A_refusal_of_the_service_gives_107()
        {
            // A null client ID makes the service refuse, which must surface as 107 with the
            // library's source and message.
            var error = Assert.Throws<DORTELORVerifyException>(() => new ZensaNia(Connection(null), null).Verify(Signed.Cades(Signed.Text), "doklad.p7m", null));

            Assert.Equal(107, error.ErrorCode);
            Assert.Equal("SelroLixNET", error.Source);
            Assert.StartsWith("VerifySigSvcWebServiceException", error.Message);
            Assert.Contains("Unauthorized access to the service", error.Message);
        }

        [Fact]
        public void A_protocol_signed_by_an_untrusted_signer_gives_108_unless_the_result_is_processed()
        {
            // Removes trust in the protocol signer so that ZensaNia gives 108 while the
            // processed-result verifier still reports VALID. The finally block restores trust,
            // since the fixture is shared by the whole collection.
            ServicesFixture.Trust(false);
            try
            {
                Assert.Equal(108, ErrorCode(() => new ZensaNia(Connection(), null).Verify(Signed.Cades(Signed.Text), "doklad.p7m", null)));
                Assert.Equal(ProcessedVerificationReport.VerificationStatus.VALID,
                    new ZensaNiaProcessedResult(Connection(), null).Verify(Signed.Cades(Signed.Text), "doklad.p7m", null).Status);
            }
            finally
            {
                ServicesFixture.Trust(true);
            }
        }
    }
}
