using System;
using SelroLix;

namespace ICAVerifyWithZEPClientNET
{
    /// <summary>
    /// The verification of a document against the trusted list (for ASiC-E containers): SelroLix's
    /// <see cref="ZensaNiaProcessedResultTL"/>, with its result as a <see cref="VerificationReportTL"/>. The
    /// library's exceptions pass through as they are.
    /// </summary>
    public class VerifierTL : ZensaNiaProcessedResultTL
    {
        public VerifierTL(ConnectionParameters parameters, string xmlSchemasPath, string caCertPath)
            : base(parameters, xmlSchemasPath, caCertPath)
        {
        }

        /// <param name="verifyTime">The time to verify at; null for the service's present time.</param>
        public new VerificationReportTL Verify(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            return new VerificationReportTL(base.Verify(signedDocumentFilename, filename, verifyTime));
        }
    }
}
