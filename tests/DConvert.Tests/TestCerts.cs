using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Pkcs;
using Org.BouncyCastle.Security;

namespace DConvert.Tests
{
    /// <summary>
    /// Certificates of the tests' own, issued by a test CA, with a private key, placed in the CurrentUser\My store,
    /// the way a user installs a signing certificate; the CA is trusted. Under Mono the key is stored through
    /// Mono.Security, and trust goes to the store that chain validation reads (see TestEnv for the store's folder).
    /// </summary>
    public static class TestCerts
    {
        private static readonly SecureRandom Random = new SecureRandom();
        private static readonly AsymmetricCipherKeyPair CaKeys = NewKeys();
        private static readonly X509Name CaName = new X509Name("CN=D.Convert Test CA, C=SK");
        public static readonly X509Certificate2 Ca = CreateCa();

        private static AsymmetricCipherKeyPair NewKeys()
        {
            var generator = new RsaKeyPairGenerator();
            generator.Init(new KeyGenerationParameters(Random, 2048));
            return generator.GenerateKeyPair();
        }

        private static X509Certificate2 CreateCa()
        {
            var ca = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            ca.SetSerialNumber(BigInteger.One);
            ca.SetIssuerDN(CaName);
            ca.SetSubjectDN(CaName);
            ca.SetNotBefore(DateTime.UtcNow.AddDays(-2));
            ca.SetNotAfter(DateTime.UtcNow.AddYears(2));
            ca.SetPublicKey(CaKeys.Public);
            ca.AddExtension(X509Extensions.BasicConstraints, true, new BasicConstraints(true));
            ca.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(KeyUsage.KeyCertSign | KeyUsage.CrlSign));
            var certificate = new X509Certificate2(ca.Generate(new Asn1SignatureFactory("SHA256WITHRSA", CaKeys.Private)).GetEncoded());
            if (Type.GetType("Mono.Runtime") == null)
            {
                using (var root = new X509Store(StoreName.Root, StoreLocation.CurrentUser)) { root.Open(OpenFlags.ReadWrite); root.Add(certificate); }
            }
            else
            {
                Import(Managers.GetProperty("NewCurrentUser").GetValue(null), "TrustedRoot", Activator.CreateInstance(MonoCertificate, certificate.RawData));
            }
            return certificate;
        }

        public static X509Certificate2 Create(string subject, int keyUsage = KeyUsage.DigitalSignature | KeyUsage.NonRepudiation, params KeyPurposeID[] extendedKeyUsages)
        {
            var keys = NewKeys();
            // Mono writes a number of the key that is shorter than its length with a leading zero, which btls refuses:
            // the store would then give the certificate without its key. Keys are made until each number fills its length.
            while (!(keys.Private is RsaPrivateCrtKeyParameters k && k.Exponent.BitLength > 2040 && new[] { k.P, k.Q, k.DP, k.DQ, k.QInv }.All(n => n.BitLength > 1016)))
                keys = NewKeys();
            var certificate = new Org.BouncyCastle.X509.X509V3CertificateGenerator();
            certificate.SetSerialNumber(new BigInteger(63, Random));
            certificate.SetIssuerDN(CaName);
            certificate.SetSubjectDN(new X509Name(subject));
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificate.SetNotAfter(DateTime.UtcNow.AddYears(1));
            certificate.SetPublicKey(keys.Public);
            certificate.AddExtension(X509Extensions.KeyUsage, true, new KeyUsage(keyUsage));
            if (extendedKeyUsages.Length > 0)
                certificate.AddExtension(X509Extensions.ExtendedKeyUsage, false, new ExtendedKeyUsage(extendedKeyUsages));
            var bc = certificate.Generate(new Asn1SignatureFactory("SHA256WITHRSA", CaKeys.Private));

            var pkcs12 = new Pkcs12StoreBuilder().SetUseDerEncoding(true).Build();
            pkcs12.SetKeyEntry("key", new AsymmetricKeyEntry(keys.Private), new[] { new X509CertificateEntry(bc) });
            using (var pfx = new MemoryStream())
            {
                pkcs12.Save(pfx, "test".ToCharArray(), Random);
                return new X509Certificate2(pfx.ToArray(), "test", X509KeyStorageFlags.Exportable);
            }
        }

        /// <summary>Creates a certificate and puts it with its key into CurrentUser\My.</summary>
        public static X509Certificate2 Install(string subject, int keyUsage = KeyUsage.DigitalSignature | KeyUsage.NonRepudiation, params KeyPurposeID[] extendedKeyUsages)
        {
            var certificate = Create(subject, keyUsage, extendedKeyUsages);
            if (Type.GetType("Mono.Runtime") == null)
            {
                using (var my = new X509Store(StoreName.My, StoreLocation.CurrentUser)) { my.Open(OpenFlags.ReadWrite); my.Add(certificate); }
                return certificate;
            }
            var withKey = Activator.CreateInstance(MonoCertificate, certificate.RawData);
            var rsa = new RSACryptoServiceProvider();
            rsa.ImportParameters(((RSA)certificate.PrivateKey).ExportParameters(true));
            MonoCertificate.GetProperty("RSA").SetValue(withKey, rsa);
            Import(Managers.GetProperty("CurrentUser").GetValue(null), "Personal", withKey);
            // The store is read again from its folder next time, with the key, as a newly started program reads it.
            Managers.GetField("_userStore", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return certificate;
        }

        private static Assembly MonoSecurity => Assembly.Load("Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
        private static Type MonoCertificate => MonoSecurity.GetType("Mono.Security.X509.X509Certificate", true);
        private static Type Managers => MonoSecurity.GetType("Mono.Security.X509.X509StoreManager", true);

        private static void Import(object stores, string store, object certificate)
        {
            var target = stores.GetType().GetProperty(store).GetValue(stores);
            target.GetType().GetMethod("Import", new[] { MonoCertificate }).Invoke(target, new[] { certificate });
        }
    }
}
