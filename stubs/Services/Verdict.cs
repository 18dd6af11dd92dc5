// Stand-in verification services: the outcome of checking the signatures of one request, and the protocol XML that reports it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace DConvert.Services
{
    public class Verdict
    {
        /// <summary>VALID, INVALID or INDETERMINATE.</summary>
        public string Status;
        /// <summary>TOTAL_PASSED, TOTAL_FAILED or INDETERMINATE.</summary>
        public string Indication;
        /// <summary>NONE or a sub-indication named as in ETSI EN 319 102-1, e.g. SIG_CRYPTO_FAILURE.</summary>
        public string SubIndication = "NONE";
        public string Reason;
        public List<X509Certificate2> Signers = new List<X509Certificate2>();
        public List<XElement> TimeStamps = new List<XElement>();

        public static Verdict Valid(X509Certificate2 signer, string reason = "The signature is valid.")
        {
            var verdict = new Verdict { Status = "VALID", Indication = "TOTAL_PASSED", Reason = reason };
            if (signer != null)
                verdict.Signers.Add(signer);
            return verdict;
        }

        public static Verdict Invalid(string subIndication, string reason)
        {
            return new Verdict { Status = "INVALID", Indication = "TOTAL_FAILED", SubIndication = subIndication, Reason = reason };
        }

        public static Verdict Indeterminate(string subIndication, string reason)
        {
            return new Verdict { Status = "INDETERMINATE", Indication = "INDETERMINATE", SubIndication = subIndication, Reason = reason };
        }

        /// <summary>
        /// The verdict of a document with several signatures: the worst one (INVALID before
        /// INDETERMINATE before VALID), with the signers of all.
        /// </summary>
        public static Verdict Worst(IList<Verdict> verdicts)
        {
            if (verdicts.Count == 0)
                return Indeterminate("SIGNED_DATA_NOT_FOUND", "The document holds no signature.");
            string[] order = { "INVALID", "INDETERMINATE", "VALID" };
            Verdict worst = verdicts.OrderBy(v => Array.IndexOf(order, v.Status)).First();
            var all = new Verdict { Status = worst.Status, Indication = worst.Indication, SubIndication = worst.SubIndication, Reason = worst.Reason };
            foreach (var v in verdicts)
            {
                all.Signers.AddRange(v.Signers);
                all.TimeStamps.AddRange(v.TimeStamps);
            }
            return all;
        }

        /// <summary>
        /// The protocol: the result in Result/{Status, Indication, SubIndication, ReasonCode,
        /// Reason}, one Signature/SignatureInfo/SignerCertificate per signer and the checked time
        /// stamps in TimeStampValidationReports.
        /// </summary>
        public byte[] Protocol(string requirementID, string clientID, DateTime verifyTime, string documentType, string fileName)
        {
            var report = new XElement("VerificationReport",
                new XElement("RequirementID", requirementID),
                new XElement("ClientID", clientID),
                new XElement("VerificationTime", verifyTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                new XElement("DocumentType", documentType),
                new XElement("FileName", fileName),
                new XElement("Result",
                    new XElement("Status", Status),
                    new XElement("Indication", Indication),
                    new XElement("SubIndication", SubIndication),
                    new XElement("ReasonCode", Array.IndexOf(SubIndications, SubIndication)),
                    new XElement("Reason", Reason)),
                Signers.Select(s => new XElement("Signature", new XElement("SignatureInfo", new XElement("SignerCertificate",
                    new XElement("Subject", s.Subject),
                    new XElement("Issuer", s.Issuer),
                    new XElement("SerialNumber", s.SerialNumber),
                    new XElement("NotBefore", s.NotBefore.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new XElement("NotAfter", s.NotAfter.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                    new XElement("QC", "false"))))));
            if (TimeStamps.Count > 0)
                report.Add(new XElement("TimeStampValidationReports", TimeStamps));
            return Encoding.UTF8.GetBytes(new XDeclaration("1.0", "UTF-8", null) + Environment.NewLine + report);
        }

        /// <summary>
        /// The sub-indications in the order of their codes (ReasonCode).
        /// </summary>
        static readonly string[] SubIndications = {
            "NONE", "FORMAT_FAILURE", "HASH_FAILURE", "SIG_CRYPTO_FAILURE", "REVOKED", "SIG_CONSTRAINTS_FAILURE",
            "CHAIN_CONSTRAINTS_FAILURE", "CERTIFICATE_CHAIN_GENERAL_FAILURE", "CRYPTO_CONSTRAINTS_FAILURE", "EXPIRED",
            "NOT_YET_VALID", "POLICY_PROCESSING_ERROR", "SIGNATURE_POLICY_NOT_AVAILABLE", "TIMESTAMP_ORDER_FAILURE",
            "NO_SIGNING_CERTIFICATE_FOUND", "NO_CERTIFICATE_CHAIN_FOUND", "REVOKED_NO_POE", "REVOKED_CA_NO_POE",
            "OUT_OF_BOUNDS_NO_POE", "CRYPTO_CONSTRAINTS_FAILURE_NO_POE", "NO_POE", "TRY_LATER", "SIGNED_DATA_NOT_FOUND",
            "GENERIC", "NOT_PRESENT" };
    }
}
