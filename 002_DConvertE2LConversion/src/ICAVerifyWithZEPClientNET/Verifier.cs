using System;
using System.IO;
using SelroLix;
using TalnoZa;
using ConnectionParameters = SelroLix.ConnectionParameters;
using VerifyZEP = TalnoZa.VerifyZEP;

namespace ICAVerifyWithZEPClientNET
{
    /// <summary>
    /// The verification of a signed document: ZEP documents (an XZEP envelope, a ZEPf) go to the ZEP service through
    /// TalnoZa, all others to the "fides" service through SelroLix. The libraries' exceptions pass through as they
    /// are, so that their Source stays TalnoZaNET or SelroLixNET.
    /// </summary>
    public class Verifier
    {
        private readonly ConnectionParameters fidesConnection;
        private readonly ConnectionParameters zepConnection;
        private readonly string xmlSchemasPath;
        private readonly string caCertPath;

        public Verifier(ConnectionParameters fidesConnection, ConnectionParameters zepConnection, string xmlSchemasPath, string caCertPath)
        {
            this.fidesConnection = fidesConnection;
            this.zepConnection = zepConnection;
            this.xmlSchemasPath = xmlSchemasPath;
            this.caCertPath = caCertPath;
        }

        /// <summary>
        /// Verifies the signed file at signedDocumentFilename at the present time. Its name tells a ZEP document by
        /// its extension: ".xzep" for an XZEP envelope, ".zep" for a ZEPf. Null when the ZEP library gives no result.
        /// </summary>
        public VerificationReport Verify(string signedDocumentFilename, string filename)
        {
            string extension = Path.GetExtension(filename).ToLowerInvariant();
            if (extension == ".xzep" || extension == ".zep")
            {
                var verifier = new VerifyZEP(ForTalnoZa(zepConnection), xmlSchemasPath, caCertPath);
                byte[] document = File.ReadAllBytes(signedDocumentFilename);
                // A ZEPf's signature is CMS signed data.
                ZEPVerificationResult result = extension == ".xzep"
                    ? verifier.VerifyXZEP(document, filename, null)
                    : verifier.VerifyZEPf(document, "application/pkcs7-mime", null);
                return result == null ? null : new VerificationReport(Status(result.Status.ToString()), result.NextVerifyDate, result.XmlReport);
            }
            ProcessedVerificationReport report = new ZensaNiaProcessedResult(fidesConnection, xmlSchemasPath, caCertPath).Verify(signedDocumentFilename, filename, null);
            return new VerificationReport(Status(report.Status.ToString()), report.NextVerifyDate, report.XmlReport);
        }

        /// <summary>Both libraries name their statuses alike.</summary>
        private static VerificationReport.VerificationStatus Status(string status)
        {
            switch (status)
            {
                case "VALID":
                    return VerificationReport.VerificationStatus.Valid;
                case "INCOMPLETE_VALIDATION":
                case "INCOMPLETE_AUTOMATIC_VALIDATION":
                    return VerificationReport.VerificationStatus.PartiallyValid;
                default:
                    // INVALID, and INDETERMINATE, whose NextVerifyDate tells when to try again.
                    return VerificationReport.VerificationStatus.Invalid;
            }
        }

        /// <summary>The same connection for TalnoZa, whose parameters have the same members.</summary>
        private static TalnoZa.ConnectionParameters ForTalnoZa(ConnectionParameters parameters)
        {
            return new TalnoZa.ConnectionParameters
            {
                ServerURI = parameters.ServerURI,
                ServerPort = parameters.ServerPort,
                ProxyHost = parameters.ProxyHost,
                ProxyPort = parameters.ProxyPort,
                ProxyCredentials_Username = parameters.ProxyCredentials_Username,
                ProxyCredentials_Password = parameters.ProxyCredentials_Password,
                // Certificate, BasicAuthentication and None, in the same order in both libraries.
                AuthenticationMethod = (TalnoZa.Utils.AuthenticationMethod)parameters.AuthenticationMethod,
                ClientCertificate = parameters.ClientCertificate,
                UserName = parameters.UserName,
                Password = parameters.Password,
                ClientID = parameters.ClientID
            };
        }
    }
}
