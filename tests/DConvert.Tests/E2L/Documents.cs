/*
 * Builds ASiC-E containers in memory for tests. Asice makes a fresh RSA key and a self-signed
 * certificate, then signs one document as XAdES with a signing time and a mime type. It can add a
 * signature timestamp, and it zips a mimetype entry, the document and the signatures file through
 * Add. XadesXml lets the signature reference its signed properties while they sit only in its own
 * object, because the signature joins a document only after it is computed.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using DConvert.Tests.Verification;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace DConvert.Tests.E2L
{
    /// <summary>Signed documents that a user brings to the E2L wizard, made by the tests.</summary>
    public static class Documents
    {
        const string Xades = "http://uri.etsi.org/01903/v1.3.2#", Sha256 = "http://www.w3.org/2001/04/xmlenc#sha256";

        /// <summary>
        /// An ASiC-E of one document with a XAdES signature: its signing time, the document's mime type and, when
        /// asked, a signature timestamp of the signing time. The signer's certificate is valid from validFrom to
        /// validTo days from now; with tampered the container holds other data than were signed; the container follows
        /// the bytes given as before.
        /// </summary>
        public static byte[] Asice(string name, string content, string mimeType, int validFrom = -1, int validTo = 30, bool timeStamp = true, bool tampered = false, byte[] before = null)
        {
            var generator = new RsaKeyPairGenerator();
            // A new 2048-bit RSA key pair is made on each call, so no two containers share a
            // signer.
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair keys = generator.GenerateKeyPair();
            var certificate = new X509V3CertificateGenerator();
            certificate.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            // Issuer and subject are the same name, and the certificate is signed below with its
            // own key, so it is self-signed.
            certificate.SetIssuerDN(new X509Name("CN=Ján Novák, SERIALNUMBER=PNOSK-8001011234, C=SK"));
            certificate.SetSubjectDN(new X509Name("CN=Ján Novák, SERIALNUMBER=PNOSK-8001011234, C=SK"));
            // The validity bounds are day offsets from now: the defaults -1 and 30 give a
            // certificate valid since yesterday for thirty more days, and a negative validTo gives
            // an expired one.
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(validFrom));
            certificate.SetNotAfter(DateTime.UtcNow.AddDays(validTo));
            certificate.SetPublicKey(keys.Public);
            var signer = new X509Certificate2(certificate.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private)).GetEncoded());
            // The signing time is the midpoint of validFrom and the earlier of validTo and now.
            // The defaults give (-1 + 0) / 2 = half a day ago; validFrom -10 with validTo -5 gives
            // -7.5 days, inside the expired validity.
            DateTime signedAt = DateTime.UtcNow.AddDays((validFrom + Math.Min(validTo, 0)) / 2.0);

            byte[] data = Encoding.UTF8.GetBytes(content);
            var signatures = new XmlDocument { PreserveWhitespace = true };
            signatures.LoadXml("<asic:XAdESSignatures xmlns:asic=\"http://uri.etsi.org/02918/v1.2.1#\"/>");
            var signed = new XadesXml(signatures) { SigningKey = DotNetUtilities.ToRSA((RsaPrivateCrtKeyParameters)keys.Private) };
            // Id S is the Target of QualifyingProperties, and S-R below is the ObjectReference of
            // DataObjectFormat.
            signed.Signature.Id = "S";
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
            signed.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
            // The document is digested from its bytes, with its zip entry name as the Uri a
            // verifier resolves.
            signed.AddReference(new Reference(new MemoryStream(data)) { Uri = name, Id = "S-R", DigestMethod = Sha256 });
            var properties = new XmlDocument { PreserveWhitespace = true };
            properties.LoadXml("<xades:QualifyingProperties xmlns:xades=\"" + Xades + "\" Target=\"#S\"><xades:SignedProperties Id=\"S-P\"><xades:SignedSignatureProperties><xades:SigningTime>"
                + XmlConvert.ToString(signedAt, XmlDateTimeSerializationMode.Utc) + "</xades:SigningTime></xades:SignedSignatureProperties><xades:SignedDataObjectProperties>"
                + "<xades:DataObjectFormat ObjectReference=\"#S-R\"><xades:MimeType>" + mimeType + "</xades:MimeType></xades:DataObjectFormat></xades:SignedDataObjectProperties></xades:SignedProperties></xades:QualifyingProperties>");
            signed.AddObject(new DataObject { Data = properties.ChildNodes });
            // This reference covers only the SignedProperties element S-P. XadesXml.GetIdElement
            // finds it, because the object is not yet in a document when ComputeSignature runs.
            var signedProperties = new Reference("#S-P") { Type = "http://uri.etsi.org/01903#SignedProperties", DigestMethod = Sha256 };
            signedProperties.AddTransform(new XmlDsigExcC14NTransform());
            signed.AddReference(signedProperties);
            signed.KeyInfo.AddClause(new KeyInfoX509Data(signer));
            signed.ComputeSignature();
            var signature = (XmlElement)signatures.DocumentElement.AppendChild(signatures.ImportNode(signed.GetXml(), true));
            if (timeStamp)
            {
                // The timestamp is taken over the UTF-8 text of the SignatureValue element and
                // dated at the signing time.
                byte[] token = Signed.TimeStamp(Encoding.UTF8.GetBytes(signature["SignatureValue", SignedXml.XmlDsigNamespaceUrl].OuterXml), signedAt);
                XmlElement unsigned = signatures.CreateElement("xades", "UnsignedProperties", Xades);
                unsigned.InnerXml = "<xades:UnsignedSignatureProperties xmlns:xades=\"" + Xades + "\"><xades:SignatureTimeStamp><xades:EncapsulatedTimeStamp>"
                    + Convert.ToBase64String(token) + "</xades:EncapsulatedTimeStamp></xades:SignatureTimeStamp></xades:UnsignedSignatureProperties>";
                // UnsignedProperties goes into QualifyingProperties after signing; it lies outside
                // S-P, so the signature digest is untouched.
                signatures.GetElementsByTagName("QualifyingProperties", Xades)[0].AppendChild(unsigned);
            }

            var zip = new MemoryStream();
            // Any prefix bytes are written first, and the archive follows them in the same stream;
            // null writes nothing.
            zip.Write(before ?? new byte[0], 0, before?.Length ?? 0);
            // leaveOpen keeps the stream usable after the archive is disposed, and disposing
            // writes the central directory, so ToArray must come after the using block.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                Add(archive, "mimetype", Encoding.ASCII.GetBytes("application/vnd.etsi.asic-e+zip"));
                // With tampered, each "12" in the content becomes "13" in the stored entry, while
                // the signature still digests the original bytes.
                Add(archive, name, tampered ? Encoding.UTF8.GetBytes(content.Replace("12", "13")) : data);
                Add(archive, "META-INF/signatures0.xml", Encoding.UTF8.GetBytes(signatures.OuterXml));
            }
            return zip.ToArray();
        }

        static void Add(ZipArchive archive, string name, byte[] content)
        {
            // Each entry stream is disposed before the next entry is created, since a ZipArchive
            // in Create mode writes one entry at a time.
            using (var stream = archive.CreateEntry(name).Open())
                stream.Write(content, 0, content.Length);
        }

        /// <summary>Finds the signed properties among the signature's own objects while the signature is made.</summary>
        class XadesXml : SignedXml
        {
            public XadesXml(XmlDocument document) : base(document)
            {
            }

            /// <summary>
            /// Tries the document's own Id lookup first. If that finds nothing, it searches every
            /// element held by the signature's data objects, itself and its descendants, for an Id
            /// equal to idValue, and returns the first match or null.
            /// </summary>
            public override XmlElement GetIdElement(XmlDocument document, string idValue) =>
                base.GetIdElement(document, idValue) ?? Signature.ObjectList.Cast<DataObject>().SelectMany(o => o.Data.Cast<XmlNode>()).OfType<XmlElement>()
                    .Select(e => (XmlElement)e.SelectSingleNode("descendant-or-self::*[@Id='" + idValue + "']")).FirstOrDefault(e => e != null);
        }
    }
}
