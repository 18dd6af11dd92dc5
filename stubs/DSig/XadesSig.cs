// Stand-in of the DSig signing component: XAdES signatures of the plug-ins' objects with a certificate of CurrentUser\My, and their signature timestamps (-T).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;

namespace DSig
{
    /// <summary>
    /// What both signature classes share: configuration, objects, the signing and the timestamp. Methods answer 0
    /// (or an object) on success; otherwise non-zero (or null) and ErrorMessage says why.
    /// </summary>
    public abstract class Signer
    {
        const string Xades = "http://uri.etsi.org/01903/v1.3.2#";
        const string Sha256 = "http://www.w3.org/2001/04/xmlenc#sha256";

        /// <summary>
        /// Digest URI: the RSA signature method with it and the digest's OID.
        /// </summary>
        static readonly Dictionary<string, string[]> digests = new Dictionary<string, string[]>
        {
            [Sha256] = new[] { "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256", "2.16.840.1.101.3.4.2.1" },
            ["http://www.w3.org/2001/04/xmldsig-more#sha384"] = new[] { "http://www.w3.org/2001/04/xmldsig-more#rsa-sha384", "2.16.840.1.101.3.4.2.2" },
            ["http://www.w3.org/2001/04/xmlenc#sha512"] = new[] { "http://www.w3.org/2001/04/xmldsig-more#rsa-sha512", "2.16.840.1.101.3.4.2.3" },
        };

        XDocument certificateFilters;
        readonly List<string> tsaPolicies = new List<string>();
        string signatureId;
        TimeStampRequest timeStampRequest;

        internal readonly List<SignedObject> Objects = new List<SignedObject>();

        /// <summary>
        /// The document that holds the signature, and the same with its timestamp.
        /// </summary>
        internal XmlDocument Signed, Stamped;

        public string ErrorMessage { get; private set; } = "";

        /// <summary>
        /// The serial number of the signing certificate.
        /// </summary>
        public string SignerIdentification { get; private set; } = "";

        /// <summary>
        /// The signing certificate, Base64 of its DER.
        /// </summary>
        public string SigningCertificate { get; private set; } = "";

        internal abstract XmlDocument NewDocument();

        internal abstract Reference ObjectReference(SignedObject data);

        /// <summary>
        /// A zip (Base64) of certificatefilter.xml and/or tsapolicies.xml; what it holds replaces what was loaded.
        /// </summary>
        public int LoadConfiguration(string configuration)
        {
            try
            {
                using (var zip = new ZipArchive(new MemoryStream(Convert.FromBase64String(configuration))))
                {
                    foreach (ZipArchiveEntry entry in zip.Entries)
                    {
                        XDocument file;
                        using (var stream = entry.Open())
                            file = XDocument.Load(stream);
                        if (entry.Name == "certificatefilter.xml")
                            certificateFilters = file;
                        else if (entry.Name == "tsapolicies.xml")
                        {
                            tsaPolicies.Clear();
                            tsaPolicies.AddRange(file.Descendants().Where(e => e.Name.LocalName == "TsaPolicy").Select(e => e.Value.Trim()));
                        }
                    }
                }
                return Success();
            }
            catch (Exception e) when (e is FormatException || e is InvalidDataException || e is XmlException || e is ArgumentNullException)
            {
                return Failure("Konfigurácia sa nedá načítať: " + e.Message);
            }
        }

        public int AddObject(object dataObject)
        {
            var data = dataObject as SignedObject;
            if (data == null || (data.Xml == null) != (this is XadesBpSig))
                return Failure("Objekt nepochádza z plug-inu tohto podpisu.");
            Objects.Add(data);
            return Success();
        }

        /// <summary>
        /// The stand-in shows no signing window.
        /// </summary>
        public void SetWindowSize(int width, int height)
        {
        }

        public int Sign(string signatureId, string digestAlgorithm, string signaturePolicyId)
        {
            digestAlgorithm = string.IsNullOrEmpty(digestAlgorithm) ? Sha256 : digestAlgorithm;
            // A profile may name the digest ("sha256", as a new one does) instead of giving its URI.
            digestAlgorithm = digests.Keys.FirstOrDefault(uri => uri.EndsWith("#" + digestAlgorithm, StringComparison.OrdinalIgnoreCase)) ?? digestAlgorithm;
            if (Objects.Count == 0)
                return Failure("Nie je pridaný objekt na podpísanie.");
            if (!digests.TryGetValue(digestAlgorithm, out string[] digest))
                return Failure("Nepodporovaný algoritmus " + digestAlgorithm + ".");
            X509Certificate2 certificate = ChooseCertificate();
            if (certificate == null)
                return Failure("Nenašiel sa podpisový certifikát s privátnym kľúčom.");

            try
            {
                XmlDocument document = NewDocument();
                var signed = new XadesSignedXml(document) { SigningKey = certificate.PrivateKey };
                signed.Signature.Id = signatureId;
                signed.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NTransformUrl;
                signed.SignedInfo.SignatureMethod = digest[0];
                for (int i = 0; i < Objects.Count; i++)
                {
                    Reference reference = ObjectReference(Objects[i]);
                    reference.Id = signatureId + "-Reference" + i;
                    reference.DigestMethod = digestAlgorithm;
                    signed.AddReference(reference);
                }
                var properties = new XmlDocument { PreserveWhitespace = true };
                properties.LoadXml(QualifyingProperties(signatureId, certificate, digestAlgorithm, digest[1], signaturePolicyId).ToString(SaveOptions.DisableFormatting));
                signed.AddObject(new DataObject { Data = properties.ChildNodes });
                var signedProperties = new Reference("#" + signatureId + "-SignedProperties") { Type = "http://uri.etsi.org/01903#SignedProperties", DigestMethod = digestAlgorithm };
                signedProperties.AddTransform(new XmlDsigExcC14NTransform());
                signed.AddReference(signedProperties);
                signed.KeyInfo.AddClause(new KeyInfoX509Data(certificate));
                signed.ComputeSignature();
                document.DocumentElement.AppendChild(document.ImportNode(signed.GetXml(), true));

                this.signatureId = signatureId;
                Signed = document;
                Stamped = null;
                SignerIdentification = certificate.SerialNumber;
                SigningCertificate = Convert.ToBase64String(certificate.RawData);
                return Success();
            }
            catch (CryptographicException e)
            {
                return Failure("Podpis sa nepodaril: " + e.Message);
            }
        }

        /// <summary>
        /// An RFC 3161 query over the canonical ds:SignatureValue of the signature, for the TSA policy given,
        /// which must be one of tsapolicies.xml when that file named any.
        /// </summary>
        public byte[] GetSignatureTimeStampRequest(string tsaPolicyId, string digestAlgorithm)
        {
            digestAlgorithm = string.IsNullOrEmpty(digestAlgorithm) ? Sha256 : digestAlgorithm;
            if (Signed == null)
                return NoRequest("Dokument nie je podpísaný.");
            if (tsaPolicies.Count > 0 && !tsaPolicies.Contains(tsaPolicyId))
                return NoRequest("Politika " + tsaPolicyId + " nie je v zozname politík TSA.");
            if (!digests.TryGetValue(digestAlgorithm, out string[] digest))
                return NoRequest("Nepodporovaný algoritmus " + digestAlgorithm + ".");

            var generator = new TimeStampRequestGenerator();
            generator.SetCertReq(true);
            if (!string.IsNullOrEmpty(tsaPolicyId))
                generator.SetReqPolicy(tsaPolicyId);
            byte[] imprint = DigestUtilities.CalculateDigest(digest[1], Canonical(SignatureValue(Signed)));
            timeStampRequest = generator.Generate(digest[1], imprint, new Org.BouncyCastle.Math.BigInteger(64, new SecureRandom()));
            Success();
            return timeStampRequest.GetEncoded();
        }

        /// <summary>
        /// Puts the token of the TSA's response to the last query into the signature's unsigned properties
        /// (SignatureTimeStamp); the response must answer that query.
        /// </summary>
        internal int AddTimeStamp(byte[] response)
        {
            if (timeStampRequest == null)
                return Failure("Nebola vytvorená žiadosť o časovú pečiatku.");
            TimeStampResponse answer;
            try
            {
                answer = new TimeStampResponse(response);
                answer.Validate(timeStampRequest);
            }
            catch (Exception e) when (e is TspException || e is IOException || e is ArgumentException || e is InvalidCastException)
            {
                return Failure("Odpoveď TSA nie je platná: " + e.Message);
            }
            if (answer.TimeStampToken == null)
                return Failure("TSA odmietla žiadosť: " + answer.GetStatusString());

            var stamped = (XmlDocument)Signed.Clone();
            var names = new XmlNamespaceManager(stamped.NameTable);
            names.AddNamespace("xades", Xades);
            XNamespace xades = Xades, ds = SignedXml.XmlDsigNamespaceUrl;
            var unsigned = new XElement(xades + "UnsignedProperties", new XAttribute(XNamespace.Xmlns + "xades", xades), new XAttribute(XNamespace.Xmlns + "ds", ds),
                new XElement(xades + "UnsignedSignatureProperties",
                    new XElement(xades + "SignatureTimeStamp", new XAttribute("Id", signatureId + "-SignatureTimeStamp"),
                        new XElement(ds + "CanonicalizationMethod", new XAttribute("Algorithm", SignedXml.XmlDsigExcC14NTransformUrl)),
                        new XElement(xades + "EncapsulatedTimeStamp", Convert.ToBase64String(answer.TimeStampToken.GetEncoded())))));
            var part = new XmlDocument();
            part.LoadXml(unsigned.ToString(SaveOptions.DisableFormatting));
            stamped.SelectSingleNode("//xades:QualifyingProperties[@Target='#" + signatureId + "']", names).AppendChild(stamped.ImportNode(part.DocumentElement, true));
            Stamped = stamped;
            return Success();
        }

        /// <summary>
        /// The certificates offered are those of CurrentUser\My with a private key, in their validity period, that
        /// pass the key-usage rules of a default filter of certificatefilter.xml (digitalSignature or
        /// nonRepudiation when no filter was loaded). The real component lets the user choose among them in its
        /// window; the stand-in has none and takes the signing certificate (SignCertIssuer, SignCertSerial) of the
        /// user selected in the host program (its Settings.DefaultUser), when the host has one, else the first.
        /// </summary>
        X509Certificate2 ChooseCertificate()
        {
            List<X509KeyUsageFlags> rules = (certificateFilters?.Descendants().Where(e => e.Name.LocalName == "CertificateFilter")
                .Where(f => f.Elements().Any(e => e.Name.LocalName == "Default" && e.Value.Trim() == "true"))
                .SelectMany(f => f.Descendants().Where(e => e.Name.LocalName == "Rule"))
                .Select(r => r.Elements().Where(e => e.Name.LocalName == "KeyUsage").Aggregate(X509KeyUsageFlags.None, (all, e) => all | (X509KeyUsageFlags)Enum.Parse(typeof(X509KeyUsageFlags), e.Value.Trim(), true)))
                ?? Enumerable.Empty<X509KeyUsageFlags>()).ToList();
            if (rules.Count == 0)
                rules.AddRange(new[] { X509KeyUsageFlags.DigitalSignature, X509KeyUsageFlags.NonRepudiation });

            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            var offered = new X509Certificate2Collection(store.Certificates.Cast<X509Certificate2>().Where(c => c.HasPrivateKey
                && c.NotBefore <= DateTime.Now && DateTime.Now <= c.NotAfter
                && rules.Any(r => ((c.Extensions.OfType<X509KeyUsageExtension>().FirstOrDefault()?.KeyUsages ?? (X509KeyUsageFlags)0xFFFF) & r) == r)).ToArray());
            store.Close();

            DataRow user = null;
            try
            {
                Type settings = Type.GetType("D.Convert.Common.Settings, D.Convert.Common");
                object id = settings?.GetProperty("DefaultUser").GetValue(null);
                if (id != null)
                    user = ((DataSet)settings.GetProperty("Pouzivatel").GetValue(null)).Tables["User"].Select("Id = " + id).FirstOrDefault();
            }
            catch (Exception)
            {
                // A host without D.Convert's settings: the first certificate offered.
            }
            if (user != null)
                offered = offered.Find(X509FindType.FindBySerialNumber, user["SignCertSerial"].ToString(), false).Find(X509FindType.FindByIssuerName, user["SignCertIssuer"].ToString(), false);
            return offered.Count > 0 ? offered[0] : null;
        }

        XElement QualifyingProperties(string signatureId, X509Certificate2 certificate, string digestAlgorithm, string digestOid, string signaturePolicyId)
        {
            XNamespace xades = Xades, ds = SignedXml.XmlDsigNamespaceUrl;
            return new XElement(xades + "QualifyingProperties", new XAttribute(XNamespace.Xmlns + "xades", xades), new XAttribute(XNamespace.Xmlns + "ds", ds), new XAttribute("Target", "#" + signatureId),
                new XElement(xades + "SignedProperties", new XAttribute("Id", signatureId + "-SignedProperties"),
                    new XElement(xades + "SignedSignatureProperties",
                        new XElement(xades + "SigningTime", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ssZ")),
                        new XElement(xades + "SigningCertificate", new XElement(xades + "Cert",
                            new XElement(xades + "CertDigest",
                                new XElement(ds + "DigestMethod", new XAttribute("Algorithm", digestAlgorithm)),
                                new XElement(ds + "DigestValue", Convert.ToBase64String(DigestUtilities.CalculateDigest(digestOid, certificate.RawData)))),
                            new XElement(xades + "IssuerSerial",
                                new XElement(ds + "X509IssuerName", certificate.Issuer),
                                new XElement(ds + "X509SerialNumber", new Org.BouncyCastle.Math.BigInteger(certificate.SerialNumber, 16).ToString())))),
                        new XElement(xades + "SignaturePolicyIdentifier", string.IsNullOrEmpty(signaturePolicyId)
                            ? new XElement(xades + "SignaturePolicyImplied")
                            : new XElement(xades + "SignaturePolicyId", new XElement(xades + "SigPolicyId", new XElement(xades + "Identifier", signaturePolicyId))))),
                    new XElement(xades + "SignedDataObjectProperties", Objects.Select((data, i) =>
                        new XElement(xades + "DataObjectFormat", new XAttribute("ObjectReference", "#" + signatureId + "-Reference" + i),
                            new XElement(xades + "Description", data.Description),
                            new XElement(xades + "MimeType", data.MimeType))))));
        }

        internal static XmlElement SignatureValue(XmlDocument document)
        {
            var names = new XmlNamespaceManager(document.NameTable);
            names.AddNamespace("ds", SignedXml.XmlDsigNamespaceUrl);
            return (XmlElement)document.SelectSingleNode("//ds:Signature/ds:SignatureValue", names);
        }

        static byte[] Canonical(XmlElement element)
        {
            var alone = new XmlDocument { PreserveWhitespace = true };
            alone.AppendChild(alone.ImportNode(element, true));
            var canonical = new XmlDsigExcC14NTransform();
            canonical.LoadInput(alone);
            return ((MemoryStream)canonical.GetOutput(typeof(Stream))).ToArray();
        }

        byte[] NoRequest(string message)
        {
            Failure(message);
            return null;
        }

        int Success()
        {
            ErrorMessage = "";
            return 0;
        }

        int Failure(string message)
        {
            ErrorMessage = message;
            return 1;
        }
    }

    /// <summary>
    /// XAdES-ZEP: the signature and the XML objects that it signs, in one envelope.
    /// </summary>
    [ComVisible(true), ProgId("DSig.XadesSig")]
    public class XadesSig : Signer
    {
        public string SignedXmlWithEnvelope => Signed?.OuterXml ?? "";

        public string SignedXmlWithEnvelopeAndTimeStamp => Stamped?.OuterXml ?? "";

        /// <summary>
        /// The second argument is not used by the stand-in.
        /// </summary>
        public int CreateXAdESZepT(byte[] timeStampResponse, object options) => AddTimeStamp(timeStampResponse);

        internal override XmlDocument NewDocument()
        {
            var envelope = new XmlDocument { PreserveWhitespace = true };
            envelope.LoadXml("<xzep:DataEnvelope xmlns:xzep=\"urn:dconvert:xzep\"/>");
            foreach (SignedObject data in Objects)
            {
                XmlElement element = envelope.CreateElement("xzep", "DataObject", "urn:dconvert:xzep");
                element.SetAttribute("Id", data.Id);
                element.SetAttribute("MimeType", data.MimeType);
                element.AppendChild(envelope.ImportNode(data.Xml, true));
                envelope.DocumentElement.AppendChild(element);
            }
            return envelope;
        }

        internal override Reference ObjectReference(SignedObject data)
        {
            var reference = new Reference("#" + data.Id);
            reference.AddTransform(new XmlDsigExcC14NTransform());
            return reference;
        }
    }

    /// <summary>
    /// ASiC-S: a zip of the mimetype, the object file and META-INF/signatures.xml with the XAdES signature over
    /// the file; the properties give it Base64.
    /// </summary>
    [ComVisible(true), ProgId("DSig.XadesBpSig")]
    public class XadesBpSig : Signer
    {
        public string SignatureWithASiCEnvelopeBase64 => Signed == null ? "" : Container(Signed);

        public string SignatureAndTimeStampWithASiCEnvelopeBase64 => Stamped == null ? "" : Container(Stamped);

        /// <summary>
        /// The second argument is not used by the stand-in.
        /// </summary>
        public int CreateXAdESZepBpT(byte[] timeStampResponse, object options) => AddTimeStamp(timeStampResponse);

        internal override XmlDocument NewDocument()
        {
            var signatures = new XmlDocument { PreserveWhitespace = true };
            signatures.LoadXml("<asic:XAdESSignatures xmlns:asic=\"http://uri.etsi.org/02918/v1.2.1#\"/>");
            return signatures;
        }

        internal override Reference ObjectReference(SignedObject data)
        {
            return new Reference(new MemoryStream(data.File)) { Uri = data.Id };
        }

        string Container(XmlDocument signatures)
        {
            var zip = new MemoryStream();
            // The mimetype entry first and stored, as ASiC requires (Mono's ZipArchive deflates even without compression).
            using (var archive = ZipStorer.Create(zip, string.Empty))
            {
                Add(archive, "mimetype", Encoding.ASCII.GetBytes("application/vnd.etsi.asic-s+zip"), ZipStorer.Compression.Store);
                foreach (SignedObject data in Objects)
                    Add(archive, data.Id, data.File, ZipStorer.Compression.Deflate);
                Add(archive, "META-INF/signatures.xml", Encoding.UTF8.GetBytes(signatures.OuterXml), ZipStorer.Compression.Deflate);
            }
            return Convert.ToBase64String(zip.ToArray());
        }

        static void Add(ZipStorer archive, string name, byte[] content, ZipStorer.Compression method)
        {
            using (var source = new MemoryStream(content))
                archive.AddStream(method, name, source, DateTime.Now, null);
        }
    }

    /// <summary>
    /// SignedXml that also finds the Id of an element inside the signature's own objects (the XAdES signed
    /// properties) while the signature is computed.
    /// </summary>
    internal class XadesSignedXml : SignedXml
    {
        public XadesSignedXml(XmlDocument document) : base(document)
        {
        }

        public override XmlElement GetIdElement(XmlDocument document, string idValue)
        {
            return base.GetIdElement(document, idValue) ?? Signature.ObjectList.Cast<DataObject>().SelectMany(o => o.Data.Cast<XmlNode>()).OfType<XmlElement>()
                .SelectMany(e => e.SelectNodes("descendant-or-self::*[@Id]").Cast<XmlElement>()).FirstOrDefault(e => e.GetAttribute("Id") == idValue);
        }
    }
}
