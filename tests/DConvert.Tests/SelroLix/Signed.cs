/*
 * Provides what the verification tests run against. ServicesFixture starts DConvert.Services.exe
 * (through mono when running on Mono) on a free port with the IAM and timestamp logins, and waits
 * for its ready line. It then trusts the service's protocol-signing certificate in the current
 * user's root store until disposal. ServicesCollection makes xUnit share one fixture among all
 * classes in the "services" collection. Signed builds test documents from one RSA key and a
 * self-signed certificate: CAdES, S/MIME, XAdES, ASiC-E, XZEP and RFC 3161 tokens. Asic and Xzep
 * take separate signed and packed contents, so a test can build a package whose content no longer
 * matches its signature.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Diagnostics;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using Xunit;

namespace DConvert.Tests.Verification
{
    /// <summary>
    /// The stand-in services program, started on a free port as its own process (as the README starts it), its
    /// protocol signer trusted by this user while the tests run.
    /// </summary>
    public sealed class ServicesFixture : IDisposable
    {
        public readonly int Port = TestEnv.FreePort();
        /// <summary>The login that the stand-in IAM service accepts, and the one of the timestamp authority.</summary>
        public const string IamLogin = "konvertor-test", IamPassword = "iam-heslo", TsaLogin = "tsa-test", TsaPassword = "tsa-heslo";
        /// <summary>
        /// Static so that the static Trust can reach it from tests; the constructor sets it.
        /// </summary>
        static X509Certificate2 signer;
        readonly Process process;

        public ServicesFixture()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DConvert.Services.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            // On Mono the launcher is "mono" and the exe path, quoted, becomes its first argument.
            // The port and the key=value logins follow.
            process = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + Port + $" IamLogin={IamLogin} IamPassword={IamPassword} TsaLogin={TsaLogin} TsaPassword={TsaPassword}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            string line;
            // Reads standard output until the "protocols are signed" line, or until output ends,
            // before loading and trusting the certificate.
            while ((line = process.StandardOutput.ReadLine()) != null && !line.StartsWith("protocols are signed")) { }
            signer = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "verify-protocol-signer.crt"));
            Trust(true);
        }

        public string Url(string service) => "http://127.0.0.1:" + Port + "/" + service;

        public static void Trust(bool trust)
        {
            // Adding to the current user's Root store makes the protocol signer a trusted root for
            // this user; Trust(false) removes it again.
            var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            if (trust) store.Add(signer); else store.Remove(signer);
            store.Close();
        }

        public void Dispose()
        {
            // Removes the trust before the service process is killed and waited for.
            Trust(false);
            process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>
    /// Test classes marked [Collection("services")] get this one fixture instance, created before
    /// their first test and disposed after their last.
    /// </summary>
    [CollectionDefinition("services")]
    public class ServicesCollection : ICollectionFixture<ServicesFixture> { }

    /// <summary>
    /// Signed documents made for the tests, all signed by one self-signed certificate.
    /// </summary>
    public static class Signed
    {
        public static readonly byte[] Text = Encoding.UTF8.GetBytes("Potvrdenie o zaplatení, 12. 3. 2024");
        /// <summary>
        /// Generated once per run by static initialisation and shared by Pfx, Signer and every
        /// document signed here.
        /// </summary>
        static readonly AsymmetricCipherKeyPair keys = NewKeys();
        /// <summary>
        /// A PKCS#12 holding the private key and the self-signed certificate, which has no extended
        /// key usage, under the given password. Signer loads it as exportable.
        /// </summary>
        public static readonly byte[] Pfx = Pkcs12(Certificate(keys, "CN=Test signer", null), keys, "heslo");
        public static readonly X509Certificate2 Signer = new X509Certificate2(Pfx, "heslo", X509KeyStorageFlags.Exportable);

        static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            return generator.GenerateKeyPair();
        }

        static Org.BouncyCastle.X509.X509Certificate Certificate(AsymmetricCipherKeyPair keyPair, string subject, KeyPurposeID purpose)
        {
            var builder = new X509V3CertificateGenerator();
            // The serial comes from the current ticks. Validity runs from one day before
            // generation to thirty days after it.
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            // Issuer and subject are the same name, and the certificate is signed with the pair's
            // own private key, which makes it self-signed.
            builder.SetIssuerDN(new X509Name(subject));
            builder.SetSubjectDN(new X509Name(subject));
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddDays(30));
            builder.SetPublicKey(keyPair.Public);
            // Only the timestamp authority's certificate passes a purpose. The extended key usage
            // is then added as critical.
            if (purpose != null)
                builder.AddExtension(X509Extensions.ExtendedKeyUsage, true, new ExtendedKeyUsage(purpose));
            return builder.Generate(new Asn1SignatureFactory("SHA256WithRSA", keyPair.Private));
        }

        static byte[] Pkcs12(Org.BouncyCastle.X509.X509Certificate certificate, AsymmetricCipherKeyPair keyPair, string password)
        {
            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("key", new AsymmetricKeyEntry(keyPair.Private), new[] { new X509CertificateEntry(certificate) });
            var pfx = new MemoryStream();
            store.Save(pfx, password.ToCharArray(), new SecureRandom());
            return pfx.ToArray();
        }

        /// <summary>
        /// The certificate's DER bytes in Base64, broken into lines, between PEM header and footer
        /// lines.
        /// </summary>
        public static string Pem => "-----BEGIN CERTIFICATE-----\n" + Convert.ToBase64String(Signer.RawData, Base64FormattingOptions.InsertLineBreaks) + "\n-----END CERTIFICATE-----\n";

        /// <summary>CAdES with the content inside (also a ZEPf), or detached.</summary>
        public static byte[] Cades(byte[] content, bool detached = false)
        {
            var cms = new SignedCms(new ContentInfo(content), detached);
            // The OID is SHA-256's, so the signer digest matches the timestamp code below.
            cms.ComputeSignature(new CmsSigner(Signer) { DigestAlgorithm = new Oid("2.16.840.1.101.3.4.2.1") });
            return cms.Encode();
        }

        /// <summary>S/MIME of the text as openssl smime -sign makes it: multipart/signed with a detached signature, or application/pkcs7-mime holding it.</summary>
        public static byte[] Smime(byte[] text, bool detached)
        {
            // The signed entity is a MIME header, a blank line and the text. The signature covers
            // these exact bytes, header included.
            string entity = "Content-Type: text/plain; charset=utf-8\r\n\r\n" + Encoding.UTF8.GetString(text);
            string signature = Convert.ToBase64String(Cades(Encoding.UTF8.GetBytes(entity), detached), Base64FormattingOptions.InsertLineBreaks);
            // Detached: a multipart body with boundary "----B", whose delimiter lines are
            // "------B", holding the entity in clear and then the Base64 signature. Otherwise the
            // entity is only inside the CMS, as a single Base64 body.
            return Encoding.UTF8.GetBytes(detached
                ? "MIME-Version: 1.0\nContent-Type: multipart/signed; protocol=\"application/x-pkcs7-signature\"; micalg=\"sha-256\"; boundary=\"----B\"\n\n"
                    + "This is an S/MIME signed message\n\n------B\n" + entity + "\n------B\nContent-Type: application/x-pkcs7-signature; name=\"smime.p7s\"\n"
                    + "Content-Transfer-Encoding: base64\n\n" + signature + "\n\n------B--\n"
                : "MIME-Version: 1.0\nContent-Type: application/x-pkcs7-mime; smime-type=signed-data; name=\"smime.p7m\"\nContent-Transfer-Encoding: base64\n\n" + signature + "\n");
        }

        static XmlElement Sign(XmlDocument document, Reference reference)
        {
            // Signs with RSA-SHA256 after inclusive C14N, uses a SHA-256 digest for the reference,
            // and puts the certificate in KeyInfo. The reference passed in decides what is
            // covered.
            var signed = new SignedXml(document);
            signed.SigningKey = Signer.PrivateKey;
            signed.SignedInfo.SignatureMethod = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
            signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NTransformUrl;
            reference.DigestMethod = "http://www.w3.org/2001/04/xmlenc#sha256";
            signed.AddReference(reference);
            signed.KeyInfo.AddClause(new KeyInfoX509Data(Signer));
            signed.ComputeSignature();
            return signed.GetXml();
        }

        /// <summary>XAdES, enveloped in the signed XML.</summary>
        public static byte[] Xades(string text)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml("<Potvrdenie><Text>" + text + "</Text></Potvrdenie>");
            // An empty URI covers the whole document. The enveloped transform leaves out the
            // Signature element, which is appended only after signing.
            var reference = new Reference("");
            reference.AddTransform(new XmlDsigEnvelopedSignatureTransform());
            xml.DocumentElement.AppendChild(Sign(xml, reference));
            return Encoding.UTF8.GetBytes(xml.OuterXml);
        }

        /// <summary>ASiC-E: the document and a XAdES over it in META-INF/signatures0.xml, signed in place (SignedInfo inherits the asic namespace).</summary>
        public static byte[] Asic(byte[] signedContent, byte[] packedContent)
        {
            var signatures = new XmlDocument { PreserveWhitespace = true };
            signatures.LoadXml("<asic:XAdESSignatures xmlns:asic=\"http://uri.etsi.org/02918/v1.2.1#\"/>");
            // Signed in the signatures document so that SignedInfo is canonicalised under the asic
            // root. The reference digests signedContent under the URI doklad.txt, while the
            // archive entry holds packedContent, so differing arguments give a hash mismatch.
            signatures.DocumentElement.AppendChild(signatures.ImportNode(Sign(signatures, new Reference(new MemoryStream(signedContent)) { Uri = "doklad.txt" }), true));
            var zip = new MemoryStream();
            // leaveOpen is true so that the MemoryStream stays usable after disposing the archive
            // writes its central directory.
            using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
            {
                // The mimetype entry is written first, ahead of the document and the signature
                // file.
                Add(archive, "mimetype", Encoding.ASCII.GetBytes("application/vnd.etsi.asic-e+zip"));
                Add(archive, "doklad.txt", packedContent);
                Add(archive, "META-INF/signatures0.xml", Encoding.UTF8.GetBytes(signatures.OuterXml));
            }
            return zip.ToArray();
        }

        static void Add(ZipArchive archive, string name, byte[] content)
        {
            using (var stream = archive.CreateEntry(name).Open())
                stream.Write(content, 0, content.Length);
        }

        /// <summary>XZEP: an envelope holding the document as Base64, signed by reference to it.</summary>
        public static byte[] Xzep(byte[] signedContent, byte[] packedContent)
        {
            var xml = new XmlDocument { PreserveWhitespace = true };
            xml.LoadXml("<xzep:DataEnvelope xmlns:xzep=\"urn:dconvert:xzep\"><xzep:Object Id=\"doc1\" MimeType=\"text/plain\" Encoding=\"http://www.w3.org/2000/09/xmldsig#base64\">"
                + Convert.ToBase64String(signedContent) + "</xzep:Object></xzep:DataEnvelope>");
            // "#doc1" makes the signature cover the Object element that holds signedContent as
            // Base64.
            xml.DocumentElement.AppendChild(Sign(xml, new Reference("#doc1")));
            // Swaps the signed Base64 text for packedContent's after signing. Equal arguments
            // leave the envelope valid; different ones break the digest.
            return Encoding.UTF8.GetBytes(xml.OuterXml.Replace(Convert.ToBase64String(signedContent), Convert.ToBase64String(packedContent)));
        }

        /// <summary>An RFC 3161 token over the SHA-256 of the content, from a test authority, of the time given (now by default).</summary>
        public static byte[] TimeStamp(byte[] content, DateTime? at = null)
        {
            // Each call makes a fresh authority key and a certificate limited to timestamping.
            var tsaKeys = NewKeys();
            var tsa = Certificate(tsaKeys, "CN=Test TSA", KeyPurposeID.id_kp_timeStamping);
            var generator = new TimeStampTokenGenerator(tsaKeys.Private, tsa, "2.16.840.1.101.3.4.2.1", "1.2.3.4");
            // SetCertificates and SetCertReq(true) put the authority's certificate into the token.
            generator.SetCertificates(Org.BouncyCastle.Utilities.Collections.CollectionUtilities.CreateStore(new[] { tsa }));
            var requests = new TimeStampRequestGenerator();
            requests.SetCertReq(true);
            var request = requests.Generate("2.16.840.1.101.3.4.2.1", SHA256.Create().ComputeHash(content), BigInteger.ValueOf(7));
            // The token is generated with serial 1 and the time given, or the current UTC time.
            // The request uses nonce 7.
            return generator.Generate(request, BigInteger.ValueOf(1), at ?? DateTime.UtcNow).GetEncoded();
        }
    }
}
