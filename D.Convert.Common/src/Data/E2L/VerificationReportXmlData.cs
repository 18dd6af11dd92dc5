using System;
using System.Collections.Generic;

namespace D.Convert.Data.E2L
{
    /// <summary>
    /// What the E2L wizard reads from a signature-verification protocol: the checked time stamps with their legal
    /// status and whether the signer's certificate is qualified.
    /// </summary>
    public class VerificationReportXmlData
    {
        public List<TimeStampValidationReportType> TimeStampValidationReports { get; set; }

        public SignerCertificateType SignerCertificate { get; set; }

        public class TimeStampValidationReportType
        {
            public TimeStampType TimeStamp { get; set; }
        }

        public class TimeStampType
        {
            /// <summary>When the time stamp was checked (UTC).</summary>
            public DateTime ValidationTime { get; set; }

            /// <summary>The time that the time stamp states (UTC).</summary>
            public DateTime DateTime { get; set; }

            /// <summary>E.g. "Qualified Electronic TimeStamp".</summary>
            public string LegalStatus { get; set; }
        }

        public class SignerCertificateType
        {
            /// <summary>Whether the certificate is qualified.</summary>
            public bool QC { get; set; }
        }
    }
}
