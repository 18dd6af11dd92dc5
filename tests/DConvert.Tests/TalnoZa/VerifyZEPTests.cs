/*
 * Calls the VerifyZEP client against the fixture's VerifyZEP route with envelopes built by Signed.
 * Valid envelopes must report VALID with their documents, and altered ones INVALID. The verifier
 * is created for each test from the fixture URL. The timestamp case also checks the returned CMS
 * with BouncyCastle, and the last case expects a QuameRaException raised by TalnoZaNET itself.
 */
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using DConvert.Tests.Verification;
using Org.BouncyCastle.Asn1.Pkcs;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;
using TalnoZa;
using TalnoZa.Exceptions;
using Xunit;

namespace DConvert.Tests.TalnoZa
{
    [Collection("services")]
    public class VerifyZEPTests
    {
        readonly VerifyZEP verifier;

        public VerifyZEPTests(ServicesFixture services)
        {
            verifier = new VerifyZEP(new ConnectionParameters { ServerURI = services.Url("VerifyZEP") });
        }

        /// <summary>
        /// Used where Signed.Text goes, so the envelope built from both is reported INVALID.
        /// </summary>
        static readonly byte[] Other = Encoding.UTF8.GetBytes("Potvrdenie o zaplatení, 13. 3. 2024");

        [Fact]
        public void VerifyXZEP_gives_the_status_and_the_documents_of_the_envelope()
        {
            ZEPVerificationResult valid = verifier.VerifyXZEP(Signed.Xzep(Signed.Text, Signed.Text), "doklad.xzep", null);

            Assert.Equal(ZEPVerificationResult.VerificationStatus.VALID, valid.Status);
            Document document = Assert.Single(valid.Documents);
            Assert.Equal(Signed.Text, document.Content);
            Assert.Equal("text/plain", document.MimeType);
            Assert.Equal(ZEPVerificationResult.VerificationStatus.INVALID, verifier.VerifyXZEP(Signed.Xzep(Signed.Text, Other), "doklad.xzep", null).Status);
        }

        [Fact]
        public void VerifyZEPf_gives_the_status_of_the_signature_and_the_ZEPf_back()
        {
            byte[] zepf = Signed.Cades(Signed.Text);

            ZEPVerificationResult valid = verifier.VerifyZEPf(zepf, "application/pkcs7-mime", null);

            Assert.Equal(ZEPVerificationResult.VerificationStatus.VALID, valid.Status);
            // A plain verification returns the same ZEPf bytes it was given.
            Assert.Equal(zepf, valid.SignedDocument);
            Assert.Equal(Signed.Text, Assert.Single(valid.Documents).Content);
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            // Latin-1 maps bytes to characters one to one, so only the replaced characters change
            // and the rest of the DER stays byte for byte; the test expects the change to make the
            // signature INVALID.
            byte[] tampered = latin1.GetBytes(latin1.GetString(zepf).Replace("12. 3.", "13. 3."));
            Assert.Equal(ZEPVerificationResult.VerificationStatus.INVALID, verifier.VerifyZEPf(tampered, "application/pkcs7-mime", null).Status);
        }

        [Fact]
        public void VerifyZEPf_with_addTimestamp_gives_the_ZEPf_back_with_a_signature_timestamp()
        {
            ZEPVerificationResult result = verifier.VerifyZEPf(Signed.Cades(Signed.Text), "application/pkcs7-mime", null, addTimestamp: true);

            Assert.Equal(ZEPVerificationResult.VerificationStatus.VALID, result.Status);
            SignerInformation signer = new CmsSignedData(result.SignedDocument).GetSignerInfos().GetSigners().Single();
            // The signature timestamp is an unsigned attribute of the signer, and its first value
            // is the encoded token.
            var token = new TimeStampToken(new CmsSignedData(signer.UnsignedAttributes[PkcsObjectIdentifiers.IdAASignatureTimeStampToken].AttrValues[0].GetEncoded()));
            // Validates the token against the certificate inside the token that its own SignerID
            // points to.
            token.Validate(token.GetCertificates().EnumerateMatches(token.SignerID).Single());
            // The imprint must be the SHA-256 of the signer's signature value, the value a
            // signature timestamp covers.
            Assert.Equal(SHA256.Create().ComputeHash(signer.GetSignature()), token.TimeStampInfo.GetMessageImprintDigest());
            // Adding the unsigned attribute leaves the signature valid when the result is verified
            // again.
            Assert.Equal(ZEPVerificationResult.VerificationStatus.VALID, verifier.VerifyZEPf(result.SignedDocument, "application/pkcs7-mime", null).Status);
        }

        [Fact]
        public void ParseDocument_takes_the_document_out_of_the_ZEPf()
        {
            Document document = verifier.ParseDocument(Signed.Cades(Encoding.UTF8.GetBytes("<doklad/>")), "application/pkcs7-mime");

            Assert.Equal("<doklad/>", Encoding.UTF8.GetString(document.Content));
            Assert.Equal("application/xml", document.MimeType);
        }

        [Fact]
        public void A_ZEPf_that_holds_no_document_is_refused_before_the_service()
        {
            // Signed.Text is passed as the ZEPf itself, as bytes with no CMS around them.
            var error = Assert.Throws<QuameRaException>(() => verifier.VerifyZEPf(Signed.Text, "application/pkcs7-mime", null));

            // The Source shows that the client library threw, not the remote service.
            Assert.Equal("TalnoZaNET", error.Source);
        }
    }
}
