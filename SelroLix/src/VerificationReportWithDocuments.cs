using System.Collections.Generic;

namespace SelroLix
{
    /// <summary>
    /// Model class of VerificationReportWithDocuments
    /// </summary>
    public class VerificationReportWithDocuments
    {
        /// <summary>
        /// Verification report
        /// </summary>
        public byte[] Protocol { get; private set; }

        /// <summary>
        /// Protocol signature
        /// </summary>
        public byte[] Signature { get; private set; }

        /// <summary>
        /// List of Document objects
        /// </summary>
        public List<Document> Documents { get; private set; }

        /// <summary>
        /// Constructor for VerificationReportWithDocuments
        /// </summary>
        /// <param name="protocol">verification report</param>
        /// <param name="signature">protocol signature</param>
        /// <param name="documents">documents of the verified container</param>
        public VerificationReportWithDocuments(byte[] protocol, byte[] signature, List<Document> documents)
        {
            this.Protocol = protocol;
            this.Signature = signature;
            // The list is stored as given, without being copied, so changes made to it by the
            // caller show up here.
            this.Documents = documents;
        }
    }
}
