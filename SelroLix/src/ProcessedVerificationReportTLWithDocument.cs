/*
 * Holds a TL-style verification result like ProcessedVerificationReportTL, plus an optional list
 * of SelroLix.Document entries. The enums are nested in this class, so they are separate types
 * from the same-named enums in ProcessedVerificationReportTL. Their members line up by name and
 * position, but converting between them needs a cast or a mapping.
 */
using System.Collections.Generic;

namespace SelroLix
{
    /// <summary>
    /// Model class for ProcessedVerificationReportTLWithDocument
    /// </summary>
    public class ProcessedVerificationReportTLWithDocument
    {
        public ProcessedVerificationReportTLWithDocument(VerificationIndication indication,
          VerificationSubIndication subIndication,
          byte[] xmlReport,
          byte[] reportSignature,
          List<Document> documents = null)
        {
            // The documents argument defaults to null and is stored as is, so callers must handle
            // a null list.
            this.Indication = indication;
            this.SubIndication = subIndication;
            this.XmlReport = xmlReport;
            this.ReportSignature = reportSignature;
            this.Documents = documents;
        }

        /// <summary>
        /// Verification indication
        /// </summary>
        public enum VerificationIndication
        {
            /// <summary>
            /// Same numbering as the indication enum in ProcessedVerificationReportTL: TOTAL_PASSED
            /// 0, TOTAL_FAILED 1, INDETERMINATE 2.
            /// </summary>
            TOTAL_PASSED = 0,
            TOTAL_FAILED = 1,
            INDETERMINATE = 2
        }

        /// <summary>
        /// Verification sub indication
        /// </summary>
        public enum VerificationSubIndication
        {
            /// <summary>
            /// Implicit numbering from NONE = 0 to NOT_PRESENT = 24, matching
            /// ProcessedVerificationReportTL.VerificationSubIndication. Both enums must change
            /// together for the values to stay aligned.
            /// </summary>
            NONE,
            FORMAT_FAILURE,
            HASH_FAILURE,
            SIG_CRYPTO_FAILURE,
            REVOKED,
            SIG_CONSTRAINTS_FAILURE,
            CHAIN_CONSTRAINTS_FAILURE,
            CERTIFICATE_CHAIN_GENERAL_FAILURE,
            CRYPTO_CONSTRAINTS_FAILURE,
            EXPIRED,
            NOT_YET_VALID,
            POLICY_PROCESSING_ERROR,
            SIGNATURE_POLICY_NOT_AVAILABLE,
            TIMESTAMP_ORDER_FAILURE,
            NO_SIGNING_CERTIFICATE_FOUND,
            NO_CERTIFICATE_CHAIN_FOUND,
            REVOKED_NO_POE,
            REVOKED_CA_NO_POE,
            OUT_OF_BOUNDS_NO_POE,
            CRYPTO_CONSTRAINTS_FAILURE_NO_POE,
            NO_POE,
            TRY_LATER,
            SIGNED_DATA_NOT_FOUND,
            GENERIC,
            NOT_PRESENT
        }

        public VerificationIndication Indication { get; private set; }
        public VerificationSubIndication SubIndication { get; private set; }
        public byte[] XmlReport { get; private set; }
        public byte[] ReportSignature { get; private set; }
        /// <summary>
        /// Unlike the other properties, this setter is public, so the list can be replaced after
        /// construction.
        /// </summary>
        public List<Document> Documents { get; set; }
    }
}
