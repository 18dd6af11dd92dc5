// Stand-in for the maker's authorization-info SDK: a signed document's authorizations (signatures), signed objects and time stamps.
using System;
using System.Collections.Generic;

namespace Lorbenia.Zep.AuthorizationInfo
{
    /// <summary>One signature of a signed document, with the objects it covers and its time stamps.</summary>
    public class Authorization
    {
        public List<AuthObject> AuthorizedObjects { get; set; } = new List<AuthObject>();

        /// <summary>Signing time.</summary>
        public DateTime AuthorizationTime { get; set; }

        /// <summary>The signature's form and level, e.g. "XadesZepT", "XadesBPLevelT", "CAdES_T", "LTA" or "Unknown".</summary>
        public string SignatureType { get; set; }

        /// <summary>The kind of ASiC container the signature came from ("ASiC_e…", "ASiC_s…"), or empty.</summary>
        public string AsicType { get; set; }

        public SignatureCertificateInfo SignatureCertificate { get; set; } = new SignatureCertificateInfo();

        /// <summary>Whether the signature carries a time stamp.</summary>
        public bool TimeStampTF { get; set; }

        public List<TimeStampInfo> TimeStamps { get; set; } = new List<TimeStampInfo>();
    }

    /// <summary>One signed object (document) of a signed document.</summary>
    public class AuthObject
    {
        public Guid Id { get; set; }

        /// <summary>The digest of the object as the signature references it (Base64).</summary>
        public string DigestValue { get; set; }

        public string MimeType { get; set; }

        public string CustomName { get; set; }

        public string Description { get; set; }

        public byte[] Data { get; set; }
    }

    /// <summary>A time stamp of a signature.</summary>
    public class TimeStampInfo
    {
        public DateTime TimeStampDateTimeUtc { get; set; }

        public SignatureCertificateInfo TimeStampSignatureCertificate { get; set; } = new SignatureCertificateInfo();
    }
}
