using SelroLix;
using Library = SelroLix.ProcessedVerificationReportTL;

namespace ICAVerifyWithZEPClientNET
{
    /// <summary>
    /// The outcome of <see cref="VerifierTL.Verify"/>: the verification against the trusted list, as ETSI EN 319
    /// 102-1 indications, and the service's protocol.
    /// </summary>
    public class VerificationReportTL
    {
        public enum IndicationType
        {
            TOTAL_PASSED,
            TOTAL_FAILED,
            INDETERMINATE,
            /// <summary>
            /// The validity depends on a time that no time stamp proved, so the trusted list could not be applied
            /// at it; a verification at the time of the document's time stamp may settle it.
            /// </summary>
            NO_TLOF_BASED_VALIDATION,
            TotalPassed = TOTAL_PASSED,
            TotalFailed = TOTAL_FAILED
        }

        public enum SubIndicationType
        {
            NONE,
            /// <summary>A proof of existence is missing (the library's NO_POE and …_NO_POE).</summary>
            NO_SUITABLE_TIMESTAMP,
            /// <summary>Any other sub-indication of the library; the protocol names it.</summary>
            OTHER
        }

        public VerificationReportTL(ProcessedVerificationReportTL report)
        {
            Library.VerificationSubIndication sub = report.SubIndication;
            bool noProofOfExistence = sub == Library.VerificationSubIndication.NO_POE || sub == Library.VerificationSubIndication.OUT_OF_BOUNDS_NO_POE
                || sub == Library.VerificationSubIndication.REVOKED_NO_POE || sub == Library.VerificationSubIndication.REVOKED_CA_NO_POE
                || sub == Library.VerificationSubIndication.CRYPTO_CONSTRAINTS_FAILURE_NO_POE;
            Indication = report.Indication == Library.VerificationIndication.TOTAL_PASSED ? IndicationType.TOTAL_PASSED
                : report.Indication == Library.VerificationIndication.TOTAL_FAILED ? IndicationType.TOTAL_FAILED
                : noProofOfExistence ? IndicationType.NO_TLOF_BASED_VALIDATION
                : IndicationType.INDETERMINATE;
            SubIndication = noProofOfExistence ? SubIndicationType.NO_SUITABLE_TIMESTAMP
                : sub == Library.VerificationSubIndication.NONE ? SubIndicationType.NONE
                : SubIndicationType.OTHER;
            XmlReport = report.XmlReport;
        }

        public IndicationType Indication { get; }

        public SubIndicationType SubIndication { get; }

        public byte[] XmlReport { get; }
    }
}
