using System;
using System.IO;
using System.Xml;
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
        /// Verifies the signed file at signedDocumentFilename at the present time. An XZEP envelope is told by its root
        /// element, as SelroLix tells (and refuses) it, whatever the file is called; a ZEPf by the extension ".zep".
        /// Null when the ZEP library gives no result.
        /// </summary>
        public VerificationReport Verify(string signedDocumentFilename, string filename)
        {
            byte[] document = File.ReadAllBytes(signedDocumentFilename);
            bool xzep = IsXZEP(document);
            if (xzep || Path.GetExtension(filename).ToLowerInvariant() == ".zep")
            {
                var verifier = new VerifyZEP(ForTalnoZa(zepConnection), xmlSchemasPath, caCertPath);
                // A ZEPf's signature is CMS signed data.
                ZEPVerificationResult result = xzep
                    ? verifier.VerifyXZEP(document, filename, null)
                    : verifier.VerifyZEPf(document, "application/pkcs7-mime", null);
                return result == null ? null : new VerificationReport(Status(result.Status.ToString()), result.NextVerifyDate, result.XmlReport);
            }
            ProcessedVerificationReport report = new ZensaNiaProcessedResult(fidesConnection, xmlSchemasPath, caCertPath).Verify(signedDocumentFilename, filename, null);
            return new VerificationReport(Status(report.Status.ToString()), report.NextVerifyDate, report.XmlReport);
        }

        /// <summary>Whether the document is XML whose root element is xzep:DataEnvelope.</summary>
        private static bool IsXZEP(byte[] document)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(new MemoryStream(document)))
                    return reader.MoveToContent() == XmlNodeType.Element && reader.Name == "xzep:DataEnvelope";
            }
            catch (XmlException)
            {
                return false;
            }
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
