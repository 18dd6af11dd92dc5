using System;

namespace ICAVerifyWithZEPClientNET
{
    /// <summary>
    /// The outcome of <see cref="Verifier.Verify"/>: the status, the service's protocol and, when the service gives
    /// it, the earliest time at which another verification is worth asking for.
    /// </summary>
    public class VerificationReport
    {
        public enum VerificationStatus
        {
            Valid,
            /// <summary>Only part of the checks could be made (the libraries' INCOMPLETE_… statuses).</summary>
            PartiallyValid,
            /// <summary>The document failed, or its validity could not be determined now (INVALID, INDETERMINATE).</summary>
            Invalid
        }

        public VerificationReport(VerificationStatus status, DateTime? nextVerifyDate, byte[] xmlReport)
        {
            Status = status;
            NextVerifyDate = nextVerifyDate;
            XmlReport = xmlReport;
        }

        public VerificationStatus Status { get; }

        public DateTime? NextVerifyDate { get; }

        public byte[] XmlReport { get; }
    }
}
