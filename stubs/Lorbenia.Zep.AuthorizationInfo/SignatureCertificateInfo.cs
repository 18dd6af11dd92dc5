// Stand-in for the maker's authorization-info SDK: a signing certificate's names and mandate, as lists of rules.
using System.Collections.Generic;

namespace Lorbenia.Zep.AuthorizationInfo
{
    /// <summary>
    /// The parts of a signing certificate that the conversion clause shows: its issuer, the mandatary (the
    /// certificate's subject) and, for a mandate certificate, the mandant and the mandate's words.
    /// </summary>
    public class SignatureCertificateInfo
    {
        public List<CertRule> Issuer { get; set; } = new List<CertRule>();

        public List<CertRule> Mandatary { get; set; } = new List<CertRule>();

        public MandateInformation MandateInfo { get; set; } = new MandateInformation();

        public class MandateInformation
        {
            public List<CertRule> Client { get; set; } = new List<CertRule>();

            public List<CertRule> Mandate { get; set; } = new List<CertRule>();
        }

        /// <summary>One name part (Key "CN", "O", "SERIALNUMBER", an OID…) or one word of a mandate.</summary>
        public class CertRule
        {
            public CertRuleType Type { get; set; }

            public string Key { get; set; }

            public string Value { get; set; }
        }

        public enum CertRuleType
        {
            Person,
            Word,
            /// <summary>A part of an issuer's distinguished name, e.g. its "O".</summary>
            DistinguishedNamePart,
            RDN = DistinguishedNamePart
        }
    }
}
