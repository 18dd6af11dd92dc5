/*
 * Answers questions about an X.509 certificate by parsing its DER bytes again with BouncyCastle.
 * Two checks take a "name=pattern" string. They resolve the name to an attribute OID and test the
 * subject's or issuer's values for that attribute against the pattern as a regular expression. Two
 * readers return the identifier OIDs listed in the certificate-policies and qcStatements
 * extensions, in certificate order. The qcStatements reader decodes each entry through the
 * QCStatement class below, which keeps at most one optional value per statement.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;

namespace D.Convert.Common
{
    public static class CertUtils
    {
        public static bool CheckSubject(X509Certificate2 cert, string subjectAttrValue)
        {
            // A pattern needs a name before its first '='. A value like "SK" or "=SK" has none, so
            // the method returns false without parsing the certificate.
            if (subjectAttrValue.IndexOf('=') > 0)
            {
                var certSequence = (Asn1Sequence) Asn1Object.FromByteArray(cert.RawData);
                // A certificate is a sequence of the to-be-signed part, the signature algorithm
                // and the signature. Any other element count is treated as no match.
                if (certSequence.Count != 3)
                {
                    return false;
                }

                var tbsCertificate = TbsCertificateStructure.GetInstance(certSequence[0]);

                // The string is split at the first '=' only, so "CN=a=b" gives the key "cn" and
                // the pattern "a=b". Lower-casing lets "CN" and "cn" hit the same lookup entry.
                var key = subjectAttrValue.Substring(0, subjectAttrValue.IndexOf('=')).ToLower().Trim();
                var val = subjectAttrValue.Substring(subjectAttrValue.IndexOf('=') + 1).Trim();

                // A known short name such as "cn" is replaced by its dotted OID. Any other key is
                // passed on as written, so a dotted OID can also be given directly.
                if (X509Name.DefaultLookup.ContainsKey(key))
                {
                    key = X509Name.DefaultLookup[key].Id;
                }

                // The pattern is unanchored, so "C=SK" also matches a value that merely contains
                // "SK". The first matching value returns true, and an attribute absent from the
                // subject yields false. An invalid pattern makes the Regex constructor throw, but
                // only once there is a value to test.
                foreach (var v in tbsCertificate.Subject.GetValueList(new DerObjectIdentifier(key)))
                {
                    Regex regex = new Regex(val);
                    if (regex.IsMatch(v))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        
        /// <summary>
        /// Uses the same parsing and matching as CheckSubject, applied to the issuer name instead
        /// of the subject.
        /// </summary>
        public static bool CheckIssuer(X509Certificate2 cert, string issuerAttrValue)
        {
            if (issuerAttrValue.IndexOf('=') > 0)
            {
                var certSequence = (Asn1Sequence) Asn1Object.FromByteArray(cert.RawData);
                if (certSequence.Count != 3)
                {
                    return false;
                }

                var tbsCertificate = TbsCertificateStructure.GetInstance(certSequence[0]);

                var key = issuerAttrValue.Substring(0, issuerAttrValue.IndexOf('=')).ToLower().Trim();
                var val = issuerAttrValue.Substring(issuerAttrValue.IndexOf('=') + 1).Trim();

                if (X509Name.DefaultLookup.ContainsKey(key))
                {
                    key = X509Name.DefaultLookup[key].Id;
                }

                foreach (var v in tbsCertificate.Issuer.GetValueList(new DerObjectIdentifier(key)))
                {
                    Regex regex = new Regex(val);
                    if (regex.IsMatch(v))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public static List<string> GetCertificatePolicies(X509Certificate2 cert)
        {
            var res = new List<string>();
            // Looks the extension up by the certificate-policies OID. A certificate without that
            // extension yields an empty list rather than null.
            var certPolicies = cert.Extensions["2.5.29.32"];
            if (certPolicies == null)
            {
                return res;
            }

            // RawData holds the DER extension value, a sequence of PolicyInformation entries. Each
            // entry contributes only its policy OID; any qualifiers are dropped.
            var asn1Cp = (DerSequence) Asn1Object.FromByteArray(certPolicies.RawData);
            for (int j = 0; j < asn1Cp.Count; j++)
            {
                var policyInfo = PolicyInformation.GetInstance(asn1Cp[j]);
                res.Add(policyInfo.PolicyIdentifier.Id);
            }

            return res;
        }

        public static List<string> GetCertificateQCStatements(X509Certificate2 cert)
        {
            var res = new List<string>();
            // Follows the same pattern for the qcStatements extension, so an absent extension
            // gives an empty list.
            var qst = cert.Extensions["1.3.6.1.5.5.7.1.3"];
            if (qst == null)
            {
                return res;
            }

            var asn1Qs = (DerSequence) Asn1Object.FromByteArray(qst.RawData);
            for (int j = 0; j != asn1Qs.Count; j++)
            {
                // Each entry goes through QCStatement.GetInstance, so a statement it rejects
                // throws out of this method instead of being skipped.
                var info = QCStatement.GetInstance(asn1Qs[j]);
                res.Add(info.QCStatementIdentifier.Id);
            }

            return res;
        }
    }

    /// <summary>
    /// Decoded form of one qcStatement: an identifier OID plus at most one value. The value is
    /// stored in a field chosen by its ASN.1 type and, for sequences, by the identifier.
    /// </summary>
    internal class QCStatement : Asn1Encodable
    {
        public static readonly DerObjectIdentifier Esi4qcStatement1 = new DerObjectIdentifier("0.4.0.1862.1.1");
        public static readonly DerObjectIdentifier Esi4qcStatement2 = new DerObjectIdentifier("0.4.0.1862.1.2");
        public static readonly DerObjectIdentifier Esi4qcStatement3 = new DerObjectIdentifier("0.4.0.1862.1.3");
        public static readonly DerObjectIdentifier Esi4qcStatement4 = new DerObjectIdentifier("0.4.0.1862.1.4");
        public static readonly DerObjectIdentifier Esi4qcStatement5 = new DerObjectIdentifier("0.4.0.1862.1.5");
        public static readonly DerObjectIdentifier Esi4qcStatement6 = new DerObjectIdentifier("0.4.0.1862.1.6");

        private readonly DerObjectIdentifier qcStatementIdentifier;
        private readonly Asn1Sequence qcEuLimitValue;
        private readonly Asn1Sequence qcEuPDS;
        private readonly DerInteger qcEuRetentionPeriod;
        private readonly Asn1Sequence qcType;
                
        /// <summary>
        /// Accepts one element (identifier only) or two (identifier and value). The size check
        /// rejects any other count with ArgumentException.
        /// </summary>
        private QCStatement(Asn1Sequence seq)
        {
            if (seq.Count < 1 || seq.Count > 2) // NUMBER JE OPTIONAL
                throw new ArgumentException("Bad sequence size: " + seq.Count);

            qcStatementIdentifier = DerObjectIdentifier.GetInstance(seq[0]);

            if (seq.Count > 1)
            {
                // A sequence value is accepted only for Esi4qcStatement2, 5 and 6, each stored in
                // its own field. With any other identifier the constructor throws.
                if (seq[1] is Asn1Sequence asn1Sequence)
                {
                    if (qcStatementIdentifier.Equals(Esi4qcStatement2))
                    {
                        qcEuLimitValue = asn1Sequence;
                    }
                    else if (qcStatementIdentifier.Equals(Esi4qcStatement5))
                    {
                        qcEuPDS = asn1Sequence;
                    }
                    else if (qcStatementIdentifier.Equals(Esi4qcStatement6))
                    {
                        qcType = asn1Sequence;
                    }
                    else
                    {
                        throw new ArgumentException("Unknown QCStatement identifier: " + qcStatementIdentifier.Id);
                    }
                }
                else if (seq[1] is DerInteger derInteger)
                {
                    // An integer value is kept as the retention period, whatever the identifier
                    // is.
                    qcEuRetentionPeriod = derInteger;
                }
                else
                {
                    // Any value that is neither a sequence nor an integer is rejected with its
                    // runtime type in the message.
                    throw new ArgumentException("Unknown QCStatement value: " + seq[1].GetType());
                }
            }
        }

        /// <summary>
        /// Builds a statement that carries only its identifier, so HasValue is false.
        /// </summary>
        public QCStatement(DerObjectIdentifier qcStatementIdentifier)
        {
            this.qcStatementIdentifier = qcStatementIdentifier;
        }

        public static QCStatement GetInstance(object obj)
        {
            // Null and existing instances pass through unchanged. Anything else must convert to an
            // Asn1Sequence before the private constructor validates it.
            if (obj == null || obj is QCStatement)
                return (QCStatement)obj;

            return new QCStatement(Asn1Sequence.GetInstance(obj));
        }

        public DerObjectIdentifier QCStatementIdentifier => qcStatementIdentifier;

        /// <summary>
        /// True if contains QCEuLimitValue, QCEuPDS, QCEuRetentionPeriod or QCType
        /// </summary>
        public bool HasValue => qcEuLimitValue != null || qcEuPDS != null || qcEuRetentionPeriod != null || qcType != null;

        public Asn1Sequence QCEuLimitValue => qcEuLimitValue;

        public Asn1Sequence QCEuPDS => qcEuPDS;

        /// <summary>
        /// Dereferences the stored integer directly, so read it only when a retention period was
        /// decoded.
        /// </summary>
        public int QCEuRetentionPeriod => qcEuRetentionPeriod.Value.IntValue;

        public Asn1Sequence QCType => qcType;

        public override Asn1Object ToAsn1Object()
        {
            // Encodes the identifier followed by the first non-null value, checked in the order
            // limit, PDS, retention period, type. Decoding fills at most one of these fields, so a
            // decoded statement gives back the same two elements.
            var v = new Asn1EncodableVector(qcStatementIdentifier);

            if (qcEuLimitValue != null)
            {
                v.Add(qcEuLimitValue);
            }
            else if (qcEuPDS != null)
            {
                v.Add(qcEuPDS);
            }
            else if (qcEuRetentionPeriod != null)
            {
                v.Add(qcEuRetentionPeriod);
            }
            else if (qcType != null)
            {
                v.Add(qcType);
            }

            return new DerSequence(v);
        }
    }
}
