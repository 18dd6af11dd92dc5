// Stand-in verification services: checks signatures with .NET and BouncyCastle; what verifies is valid, what fails is invalid, what cannot be read is indeterminate.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;

namespace DConvert.Services
{
    public static class Signatures
    {
        const string DS = SignedXml.XmlDsigNamespaceUrl;

        /// <summary>
        /// A CMS signature; content is the signed data of a detached signature, null when the
        /// signature holds it. With digest, the signed data must also have that digest.
        /// </summary>
        public static Verdict Cms(byte[] signature, byte[] content, DateTime at, byte[] digest = null, string digestOid = null)
        {
            var cms = content == null ? new SignedCms() : new SignedCms(new ContentInfo(content), true);
            try
            {
                cms.Decode(signature);
            }
            catch (CryptographicException e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The signature cannot be read: " + e.Message);
            }
            byte[] signed = cms.ContentInfo.Content;
            if (signed == null || signed.Length == 0)
                return Verdict.Indeterminate("SIGNED_DATA_NOT_FOUND", "The signed data are missing.");
            if (digest != null)
            {
                var algorithm = (HashAlgorithm)CryptoConfig.CreateFromName(new Oid(digestOid).FriendlyName ?? digestOid);
                if (algorithm == null)
                    return Verdict.Indeterminate("CRYPTO_CONSTRAINTS_FAILURE", "Unknown digest algorithm " + digestOid + ".");
                if (!algorithm.ComputeHash(signed).SequenceEqual(digest))
                    return Verdict.Invalid("HASH_FAILURE", "The digest of the signed data does not match.");
            }
            var verdicts = new List<Verdict>();
            foreach (SignerInfo signer in cms.SignerInfos)
            {
                if (signer.Certificate == null)
                {
                    verdicts.Add(Verdict.Indeterminate("NO_SIGNING_CERTIFICATE_FOUND", "The signing certificate is missing."));
                    continue;
                }
                try
                {
                    // With true, .NET verifies only the signature value over the signed
                    // attributes; it builds no certificate chain and checks no revocation.
                    signer.CheckSignature(true);
                    verdicts.Add(InTime(signer.Certificate, at));
                }
                catch (CryptographicException e)
                {
                    verdicts.Add(Verdict.Invalid("SIG_CRYPTO_FAILURE", "The signature does not verify: " + e.Message));
                }
            }
            return Verdict.Worst(verdicts);
        }

        /// <summary>
        /// S/MIME: multipart/signed, whose first part (in canonical form, its lines ending in CRLF) the
        /// detached PKCS#7 of the second signs, or application/pkcs7-mime, a PKCS#7 that holds its content;
        /// the PKCS#7 in Base64.
        /// </summary>
        public static Verdict Smime(byte[] message, DateTime at)
        {
            var latin1 = Encoding.GetEncoding("ISO-8859-1");
            string text = latin1.GetString(message);
            string boundary = Regex.Match(text, @"^Content-Type:\s*multipart/signed;(?:[^\n]|\n[ \t])*?boundary=""?([^""\s;]+)", RegexOptions.IgnoreCase | RegexOptions.Multiline).Groups[1].Value;
            string[] parts = boundary == "" ? new[] { null, null, text } : Regex.Split(text, @"\r?\n--" + Regex.Escape(boundary) + @"(?:--)?[ \t]*(?:\r?\n|$)");
            if (parts.Length < 3)
                return Verdict.Indeterminate("SIGNED_DATA_NOT_FOUND", "The message has no signed part and signature.");
            byte[] signature;
            try
            {
                signature = Convert.FromBase64String(Regex.Match(parts[2], @"\r?\n\r?\n(.*)", RegexOptions.Singleline).Groups[1].Value);
            }
            catch (FormatException e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The signature is not in Base64: " + e.Message);
            }
            return Cms(signature, parts[1] == null ? null : latin1.GetBytes(Regex.Replace(parts[1], "\r?\n", "\r\n")), at);
        }

        /// <summary>
        /// Every XML signature (ds:Signature) in the document, with the certificate of its KeyInfo.
        /// </summary>
        public static Verdict Xml(byte[] document, DateTime at)
        {
            var xml = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            try
            {
                xml.Load(new MemoryStream(document));
            }
            catch (XmlException e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The document is not XML: " + e.Message);
            }
            var verdicts = new List<Verdict>();
            foreach (XmlElement element in xml.GetElementsByTagName("Signature", DS).Cast<XmlElement>().ToList())
            {
                var signed = new SignedXml(xml);
                X509Certificate2 certificate;
                try
                {
                    signed.LoadXml(element);
                    certificate = signed.KeyInfo.OfType<KeyInfoX509Data>().SelectMany(d => d.Certificates.Cast<X509Certificate2>()).FirstOrDefault();
                    if (certificate == null)
                    {
                        verdicts.Add(Verdict.Indeterminate("NO_SIGNING_CERTIFICATE_FOUND", "The signing certificate is missing."));
                        continue;
                    }
                    // With true, SignedXml checks only the signature and the references; it does
                    // not validate the certificate or its chain.
                    verdicts.Add(signed.CheckSignature(certificate, true)
                        ? InTime(certificate, at)
                        : Verdict.Invalid("SIG_CRYPTO_FAILURE", "The XML signature does not verify."));
                }
                catch (CryptographicException e)
                {
                    verdicts.Add(Verdict.Indeterminate("FORMAT_FAILURE", "The XML signature cannot be checked: " + e.Message));
                }
            }
            return Verdict.Worst(verdicts);
        }

        /// <summary>
        /// ASiC-E: each META-INF/*signatures*.xml holds XAdES signatures whose references name
        /// files of the container.
        /// </summary>
        public static Verdict Asic(byte[] container, DateTime at)
        {
            Dictionary<string, byte[]> files;
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(container), ZipArchiveMode.Read))
                    files = zip.Entries.Where(e => e.Name != "").ToDictionary(e => e.FullName, e => { var m = new MemoryStream(); using (var s = e.Open()) s.CopyTo(m); return m.ToArray(); });
            }
            catch (InvalidDataException e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The container cannot be read: " + e.Message);
            }
            var verdicts = new List<Verdict>();
            foreach (var file in files.Where(f => f.Key.StartsWith("META-INF/") && f.Key.Contains("signatures") && f.Key.EndsWith(".xml")))
            {
                var xml = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
                try
                {
                    xml.Load(new MemoryStream(file.Value));
                }
                catch (XmlException e)
                {
                    verdicts.Add(Verdict.Indeterminate("FORMAT_FAILURE", file.Key + " is not XML: " + e.Message));
                    continue;
                }
                foreach (XmlElement signature in xml.GetElementsByTagName("Signature", DS))
                    verdicts.Add(DetachedXml(signature, files, at));
            }
            return Verdict.Worst(verdicts);
        }

        /// <summary>
        /// An XML signature over files of a container: checks the digest of each referenced file
        /// and the signature value over SignedInfo, canonicalised within its document (with the
        /// namespaces that it inherits).
        /// </summary>
        static Verdict DetachedXml(XmlElement signature, Dictionary<string, byte[]> files, DateTime at)
        {
            var ns = new XmlNamespaceManager(signature.OwnerDocument.NameTable);
            ns.AddNamespace("ds", DS);
            var signedInfo = (XmlElement)signature.SelectSingleNode("ds:SignedInfo", ns);
            var certificateText = signature.SelectSingleNode("ds:KeyInfo/ds:X509Data/ds:X509Certificate", ns)?.InnerText;
            if (signedInfo == null || certificateText == null)
                return Verdict.Indeterminate("NO_SIGNING_CERTIFICATE_FOUND", "The signature has no SignedInfo or no certificate.");
            var certificate = new X509Certificate2(Convert.FromBase64String(certificateText));

            foreach (XmlElement reference in signedInfo.SelectNodes("ds:Reference", ns))
            {
                string uri = Uri.UnescapeDataString(reference.GetAttribute("URI"));
                byte[] data = null;
                if (!uri.StartsWith("#") && !files.TryGetValue(uri, out data))
                    return Verdict.Indeterminate("SIGNED_DATA_NOT_FOUND", "The signed file " + uri + " is not in the container.");
                var digest = (HashAlgorithm)CryptoConfig.CreateFromName(reference.SelectSingleNode("ds:DigestMethod/@Algorithm", ns).Value);
                if (!(data == null ? SameDocumentDigest(reference) : digest.ComputeHash(data)).SequenceEqual(Convert.FromBase64String(reference.SelectSingleNode("ds:DigestValue", ns).InnerText)))
                    return Verdict.Invalid("HASH_FAILURE", "The digest of " + uri + " does not match.");
            }

            var canonical = (Transform)CryptoConfig.CreateFromName(signedInfo.SelectSingleNode("ds:CanonicalizationMethod/@Algorithm", ns).Value);
            canonical.LoadInput(signedInfo.SelectNodes("descendant-or-self::node()|descendant-or-self::node()/@*"));
            byte[] signedBytes = ((MemoryStream)canonical.GetOutput(typeof(Stream))).ToArray();
            string method = signedInfo.SelectSingleNode("ds:SignatureMethod/@Algorithm", ns).Value;
            string hash = method.EndsWith("sha512") ? "SHA-512" : method.EndsWith("sha256") ? "SHA-256" : "SHA-1";
            var verifier = SignerUtilities.GetSigner(hash + "withRSA");
            verifier.Init(false, DotNetUtilities.FromX509Certificate(certificate).GetPublicKey());
            verifier.BlockUpdate(signedBytes, 0, signedBytes.Length);
            return verifier.VerifySignature(Convert.FromBase64String(signature.SelectSingleNode("ds:SignatureValue", ns).InnerText))
                ? InTime(certificate, at)
                : Verdict.Invalid("SIG_CRYPTO_FAILURE", "The XML signature does not verify.");
        }

        static readonly RSA ThrowawayKey = RSA.Create();

        /// <summary>
        /// The digest of a reference to an element of the signature's own document (the XAdES signed properties),
        /// computed as SignedXml computes it when it signs that reference with its transforms.
        /// </summary>
        static byte[] SameDocumentDigest(XmlElement reference)
        {
            var signed = new SignedXml(reference.OwnerDocument) { SigningKey = ThrowawayKey };
            var copy = new Reference();
            copy.LoadXml(reference);
            signed.AddReference(copy);
            signed.ComputeSignature();
            return copy.DigestValue;
        }

        /// <summary>
        /// PAdES: the last signature of the PDF, a detached CMS over the bytes that its /ByteRange
        /// names.
        /// </summary>
        public static Verdict Pdf(byte[] pdf, DateTime at)
        {
            string text = Encoding.GetEncoding("ISO-8859-1").GetString(pdf);
            var match = Regex.Matches(text, @"/ByteRange\s*\[\s*(\d+)\s+(\d+)\s+(\d+)\s+(\d+)\s*\]").Cast<Match>().LastOrDefault();
            if (match == null)
                return Verdict.Indeterminate("SIGNED_DATA_NOT_FOUND", "The PDF holds no signature.");
            int[] range = Enumerable.Range(1, 4).Select(i => int.Parse(match.Groups[i].Value)).ToArray();
            // The hexadecimal /Contents string lies between the two ranges, within < and >; the
            // DER length of the signature leaves out the zeros that pad it.
            string hex = text.Substring(range[0] + range[1] + 1, range[2] - range[0] - range[1] - 2);
            byte[] signature = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
            int length = signature.Length;
            if (length > 2 && signature[1] > 0x80)
                length = 2 + (signature[1] & 0x7F) + signature.Skip(2).Take(signature[1] & 0x7F).Aggregate(0, (n, b) => n << 8 | b);
            byte[] signed = pdf.Skip(range[0]).Take(range[1]).Concat(pdf.Skip(range[2]).Take(range[3])).ToArray();
            return Cms(signature.Take(length).ToArray(), signed, at);
        }

        /// <summary>
        /// A certificate in PEM: valid when its signature verifies with its issuer's key (its own,
        /// for a self-signed one) and it is in its validity period.
        /// </summary>
        public static Verdict Certificate(string pem, DateTime at)
        {
            Org.BouncyCastle.X509.X509Certificate certificate;
            try
            {
                certificate = new Org.BouncyCastle.X509.X509CertificateParser().ReadCertificate(Encoding.ASCII.GetBytes(pem ?? ""));
            }
            catch (Exception e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The certificate cannot be read: " + e.Message);
            }
            if (certificate == null)
                return Verdict.Indeterminate("FORMAT_FAILURE", "No certificate was sent.");
            // Only a self-signed certificate can come out valid, because no certificates of
            // issuers are looked up; any other certificate stays indeterminate.
            if (!certificate.IssuerDN.Equivalent(certificate.SubjectDN))
                return Verdict.Indeterminate("NO_CERTIFICATE_CHAIN_FOUND", "The issuer's certificate is unknown.");
            try
            {
                certificate.Verify(certificate.GetPublicKey());
            }
            catch (Exception e)
            {
                return Verdict.Invalid("SIG_CRYPTO_FAILURE", "The certificate's signature does not verify: " + e.Message);
            }
            return InTime(new X509Certificate2(certificate.GetEncoded()), at, "The certificate is valid.");
        }

        /// <summary>
        /// An RFC 3161 time stamp token over a document of the given digest.
        /// </summary>
        public static Verdict TimeStamp(byte[] token, byte[] digest, string digestOid, string nonce, DateTime at)
        {
            TimeStampToken timeStamp;
            try
            {
                timeStamp = new TimeStampToken(new CmsSignedData(token));
            }
            catch (Exception e)
            {
                return Verdict.Indeterminate("FORMAT_FAILURE", "The time stamp cannot be read: " + e.Message);
            }
            var info = timeStamp.TimeStampInfo;
            Verdict verdict;
            var certificate = timeStamp.GetCertificates().EnumerateMatches(timeStamp.SignerID).FirstOrDefault();
            if (info.MessageImprintAlgOid != digestOid || digest == null || !info.GetMessageImprintDigest().SequenceEqual(digest))
                verdict = Verdict.Invalid("HASH_FAILURE", "The time stamp is not over this document.");
            else if (nonce != null && info.Nonce?.ToString() != nonce)
                verdict = Verdict.Invalid("GENERIC", "The nonce does not match.");
            else if (certificate == null)
                verdict = Verdict.Indeterminate("NO_SIGNING_CERTIFICATE_FOUND", "The time stamp holds no certificate of its authority.");
            else
            {
                try
                {
                    timeStamp.Validate(certificate);
                    verdict = Verdict.Valid(new X509Certificate2(certificate.GetEncoded()), "The time stamp is valid.");
                }
                catch (Exception e) when (e is TspException || e is TspValidationException)
                {
                    verdict = Verdict.Invalid("SIG_CRYPTO_FAILURE", "The time stamp does not verify: " + e.Message);
                }
            }
            verdict.TimeStamps.Add(new XElement("TimeStampValidationReport", new XElement("TimeStamp",
                new XElement("ValidationTime", at.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                new XElement("DateTime", info.GenTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ")),
                new XElement("LegalStatus", verdict.Status))));
            return verdict;
        }

        static Verdict InTime(X509Certificate2 certificate, DateTime at, string reason = "The signature is valid.")
        {
            if (at < certificate.NotBefore.ToUniversalTime())
                return Verdict.Invalid("NOT_YET_VALID", "The signing certificate is not yet valid.");
            // The stand-in seeks no proof that the signature existed before the certificate expired, so an expired
            // certificate leaves the result open, as ETSI EN 319 102-1 has it without such a proof.
            if (at > certificate.NotAfter.ToUniversalTime())
                return Verdict.Indeterminate("OUT_OF_BOUNDS_NO_POE", "The signing certificate has expired and no proof of existence before its expiry was found.");
            return Verdict.Valid(certificate, reason);
        }
    }
}
