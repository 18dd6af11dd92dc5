// Stand-in of the DORTELORVerify signature-verification service (SelroLix): verifies what the SelroLix native library summarised, and returns a signed protocol.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using SelroLix.DORTELORVerifyService;
using SelroLix.ZensaNiaService;

namespace DConvert.Services
{
    public class DortelorVerifyService : DORTELORVerify
    {
        /// <summary>
        /// The data summary is Base64 of &lt;SignedDataSummary FileName=".."&gt;&lt;Document&gt;Base64 of the
        /// signed document&lt;/Document&gt;[&lt;Content&gt;Base64 of the data of a detached
        /// signature&lt;/Content&gt;]&lt;/SignedDataSummary&gt;; its "signature" is the SHA-256 of the
        /// summary text, and the SCID names the kind of document (PADES, CADES, XADES, ASIC, SMIME).
        /// </summary>
        public splitVerifyResponse splitVerify(splitVerifyRequest request)
        {
            SplitVerifyRequirement requirement = request.arg0;
            Authorize(requirement.clientID);
            DateTime at = requirement.verifyTimeSpecified ? requirement.verifyTime.ToUniversalTime() : DateTime.UtcNow;

            XElement summary;
            try
            {
                if (!SHA256.Create().ComputeHash(Encoding.ASCII.GetBytes(requirement.dataSummary)).SequenceEqual(requirement.signedDataSummary ?? new byte[0]))
                    throw new FormatException("the data summary does not match its signature");
                summary = XElement.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(requirement.dataSummary)));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentNullException || e is System.Xml.XmlException)
            {
                throw Fault("Invalid data summary: " + e.Message);
            }
            byte[] document = Convert.FromBase64String((string)summary.Element("Document") ?? "");
            byte[] content = summary.Element("Content") == null ? null : Convert.FromBase64String((string)summary.Element("Content"));
            string type = Encoding.ASCII.GetString(requirement.SCID ?? new byte[0]);

            Verdict verdict;
            switch (type)
            {
                case "PADES": verdict = Signatures.Pdf(document, at); break;
                case "CADES": verdict = Signatures.Cms(document, content, at); break;
                case "XADES": verdict = Signatures.Xml(document, at); break;
                case "ASIC": verdict = Signatures.Asic(document, at); break;
                case "SMIME": verdict = Signatures.Smime(document, at); break;
                default: verdict = Verdict.Indeterminate("FORMAT_FAILURE", "The stand-in cannot read documents of kind \"" + type + "\"."); break;
            }
            return new splitVerifyResponse(new VerifyResult
            {
                requirementID = requirement.requirementID,
                signatureVerificationReport = Report(verdict.Protocol(requirement.requirementID, requirement.clientID, at, type, (string)summary.Attribute("FileName")))
            });
        }

        public verifyCertificateResponse verifyCertificate(verifyCertificateRequest request)
        {
            VerifyCertificateRequirement requirement = request.arg0;
            Authorize(requirement.clientID);
            DateTime at = requirement.verifyTimeSpecified ? requirement.verifyTime.ToUniversalTime() : DateTime.UtcNow;
            Verdict verdict = Signatures.Certificate(requirement.certificate, at);
            return new verifyCertificateResponse(new VerificationReportResult
            {
                requirementID = requirement.requirementID,
                verificationReport = Report(verdict.Protocol(requirement.requirementID, requirement.clientID, at, "CERTIFICATE", null))
            });
        }

        public verifyTimeStampResponse verifyTimeStamp(verifyTimeStampRequest request)
        {
            VerifyTimeStampRequirement requirement = request.arg0;
            Authorize(requirement.clientID);
            DateTime at = requirement.verifyTimeSpecified ? requirement.verifyTime.ToUniversalTime() : DateTime.UtcNow;
            Verdict verdict = Signatures.TimeStamp(requirement.timestamp, requirement.documentDigest, requirement.documentDigestAlgorithm, requirement.nonce, at);
            return new verifyTimeStampResponse(new VerificationReportResult
            {
                requirementID = requirement.requirementID,
                verificationReport = Report(verdict.Protocol(requirement.requirementID, requirement.clientID, at, "TIMESTAMP", null))
            });
        }

        /// <summary>
        /// The service answers only clients that name themselves.
        /// </summary>
        static void Authorize(string clientID)
        {
            if (string.IsNullOrEmpty(clientID))
                throw Fault("Unauthorized access to the service: no client ID was given.");
        }

        static SignedReport Report(byte[] protocol)
        {
            return new SignedReport { content = protocol, signature = StandInServices.Signer.Sign(protocol) };
        }

        static FaultException<faultBean> Fault(string message)
        {
            return new FaultException<faultBean>(new faultBean { message = message }, new FaultReason(message));
        }
    }
}
