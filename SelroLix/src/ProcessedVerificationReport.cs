/*
 * Carries one processed verification result: status, numeric reason code with its text, an
 * optional next-verification date, and the XML report with its signature bytes. Every property is
 * set only through the constructor.
 */
using System;

namespace SelroLix
{
    /// <summary>
    /// ProcessedVerificationReport model
    /// </summary>
    public class ProcessedVerificationReport
    {
        public ProcessedVerificationReport(VerificationStatus status,
          int reasonCode, 
          string reason, 
          DateTime? nextVerifyDate, 
          byte[] xmlReport, 
          byte[] reportSignature)
        {
            // Arguments are stored as given. Arrays are not copied, and null is not checked.
            this.Status = status;
            this.NextVerifyDate = nextVerifyDate;
            this.ReasonCode = reasonCode;
            this.Reason = reason;
            this.XmlReport = xmlReport;
            this.ReportSignature = reportSignature;
        }

        /// <summary>
        /// Verification status
        /// </summary>
        public enum VerificationStatus
        {
            /// <summary>
            /// The explicit values fix the numeric meaning: 0 indeterminate, 1 invalid, 2 valid, 3
            /// incomplete. Reordering members keeps these numbers.
            /// </summary>
            INDETERMINATE = 0,
            INVALID = 1,
            VALID = 2,
            INCOMPLETE_VALIDATION = 3,
        }

        public string Reason { get; private set; }
        public int ReasonCode { get; private set; }
        public VerificationStatus Status { get; private set; }
        /// <summary>
        /// Null means no date was supplied.
        /// </summary>
        public DateTime? NextVerifyDate { get; private set; }
        public byte[] XmlReport { get; private set; }
        public byte[] ReportSignature { get; private set; }
    }
}
