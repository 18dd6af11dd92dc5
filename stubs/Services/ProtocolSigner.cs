// Stand-in services: the key and self-signed certificate with which the stand-in verification services sign their protocols.
using System;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

namespace DConvert.Services
{
    public class ProtocolSigner
    {
        /// <summary>
        /// A new RSA key and self-signed certificate, made at start-up. A client that checks the
        /// protocol signature with its chain (ZensaNia) must trust this certificate.
        /// </summary>
        public X509Certificate2 Certificate { get; }

        /// <summary>
        /// The certificate (DER), written beside the program at start-up.
        /// </summary>
        public string CertificateFile { get; }

        /// <summary>A new RSA key and a certificate of a year that it signs itself, with the given (critical) extensions.</summary>
        internal static Org.BouncyCastle.X509.X509Certificate SelfSigned(string subject, out AsymmetricCipherKeyPair keys, params (DerObjectIdentifier oid, Asn1Encodable value)[] extensions)
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            keys = generator.GenerateKeyPair();

            var name = new X509Name(subject);
            var builder = new X509V3CertificateGenerator();
            builder.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            builder.SetIssuerDN(name);
            builder.SetSubjectDN(name);
            builder.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            builder.SetNotAfter(DateTime.UtcNow.AddYears(1));
            builder.SetPublicKey(keys.Public);
            foreach (var (oid, value) in extensions)
                builder.AddExtension(oid, true, value);
            return builder.Generate(new Asn1SignatureFactory("SHA256WithRSA", keys.Private));
        }

        public ProtocolSigner()
        {
            Org.BouncyCastle.X509.X509Certificate certificate = SelfSigned("CN=DConvert stand-in verification service, O=DConvert stand-ins", out AsymmetricCipherKeyPair keys,
                (X509Extensions.BasicConstraints, new BasicConstraints(true)),
                (X509Extensions.KeyUsage, new KeyUsage(KeyUsage.DigitalSignature | KeyUsage.NonRepudiation | KeyUsage.KeyCertSign)));

            var store = new Pkcs12StoreBuilder().Build();
            store.SetKeyEntry("signer", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(certificate) });
            using (var pfx = new MemoryStream())
            {
                store.Save(pfx, "signer".ToCharArray(), new SecureRandom());
                Certificate = new X509Certificate2(pfx.ToArray(), "signer", X509KeyStorageFlags.Exportable);
            }

            CertificateFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "verify-protocol-signer.crt");
            File.WriteAllBytes(CertificateFile, certificate.GetEncoded());
        }

        /// <summary>
        /// Detached CMS signature of the protocol, with the signer's certificate included.
        /// </summary>
        public byte[] Sign(byte[] protocol)
        {
            var cms = new SignedCms(new ContentInfo(protocol), true);
            cms.ComputeSignature(new CmsSigner(Certificate) { IncludeOption = X509IncludeOption.EndCertOnly, DigestAlgorithm = new System.Security.Cryptography.Oid("2.16.840.1.101.3.4.2.1") });
            return cms.Encode();
        }
    }
}
