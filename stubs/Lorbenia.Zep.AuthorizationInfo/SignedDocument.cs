// Stand-in for the maker's authorization-info SDK: reads a signed document (an ASiC container or a XAdES ZEP envelope) into its signed objects and authorizations.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;

namespace Lorbenia.Zep.AuthorizationInfo
{
    /// <summary>
    /// A signed document read into its signed objects and its authorizations: an ASiC container (ASiC-E or ASiC-S,
    /// a zip whose META-INF/*signatures*.xml hold XAdES signatures over its files) or a XAdES ZEP envelope (an XML
    /// DataEnvelope whose objects, each with an Id, are signed by the XAdES signatures beside them).
    /// </summary>
    public class SignedDocument
    {
        const string Ds = "http://www.w3.org/2000/09/xmldsig#", Xades = "http://uri.etsi.org/01903/v1.3.2#";

        /// <summary>The names of the distinguished-name parts that the rules use; others go by their OID.</summary>
        static readonly Dictionary<string, string> NameParts = new Dictionary<string, string>
        {
            ["2.5.4.3"] = "CN", ["2.5.4.4"] = "SN", ["2.5.4.42"] = "G", ["2.5.4.5"] = "SERIALNUMBER",
            ["2.5.4.10"] = "O", ["2.5.4.11"] = "OU", ["2.5.4.6"] = "C", ["2.5.4.7"] = "L",
        };

        public List<AuthObject> AuthObjects { get; } = new List<AuthObject>();

        public List<Authorization> Authorizations { get; } = new List<Authorization>();

        /// <summary>Reads the file; FormatException when it is neither an ASiC container nor a XAdES ZEP envelope.</summary>
        public static SignedDocument Read(string fileName)
        {
            byte[] content = File.ReadAllBytes(fileName);
            var document = new SignedDocument();
            try
            {
                if (content.Length > 1 && content[0] == 'P' && content[1] == 'K')
                    document.ReadAsic(content);
                else
                    document.ReadEnvelope(content);
            }
            catch (Exception e) when (e is InvalidDataException || e is XmlException || e is CmsException || e is TspException || e is IOException)
            {
                throw new FormatException("Súbor '" + Path.GetFileName(fileName) + "' nie je čitateľný podpísaný dokument: " + e.Message, e);
            }
            if (document.Authorizations.Count == 0)
                throw new FormatException("Súbor '" + Path.GetFileName(fileName) + "' neobsahuje podpis XAdES.");
            return document;
        }

        void ReadAsic(byte[] content)
        {
            Dictionary<string, byte[]> files;
            using (var zip = new ZipArchive(new MemoryStream(content), ZipArchiveMode.Read))
                files = zip.Entries.Where(e => e.Name != "").ToDictionary(e => e.FullName, e => { var m = new MemoryStream(); using (var s = e.Open()) s.CopyTo(m); return m.ToArray(); });
            string mimetype = files.TryGetValue("mimetype", out byte[] type) ? Encoding.ASCII.GetString(type).Trim() : "";
            string asicType = mimetype.EndsWith("asic-s+zip") ? "ASiC_s_XAdES" : "ASiC_e_XAdES";

            var byName = new Dictionary<string, AuthObject>();
            foreach (var file in files.Where(f => f.Key != "mimetype" && !f.Key.StartsWith("META-INF/")))
                AuthObjects.Add(byName[file.Key] = new AuthObject { Id = Guid.NewGuid(), CustomName = file.Key, Data = file.Value });
            if (files.TryGetValue("META-INF/manifest.xml", out byte[] manifest))
                foreach (XmlElement entry in Load(manifest).GetElementsByTagName("file-entry", "urn:oasis:names:tc:opendocument:xmlns:manifest:1.0"))
                    if (byName.TryGetValue(entry.GetAttribute("full-path", entry.NamespaceURI), out AuthObject named))
                        named.MimeType = entry.GetAttribute("media-type", entry.NamespaceURI);

            foreach (var file in files.Where(f => f.Key.StartsWith("META-INF/") && f.Key.Contains("signatures") && f.Key.EndsWith(".xml")))
                ReadSignatures(Load(file.Value).DocumentElement, uri => byName.TryGetValue(Uri.UnescapeDataString(uri), out AuthObject o) ? o : null, false, asicType);
        }

        void ReadEnvelope(byte[] content)
        {
            XmlElement envelope = Load(content).DocumentElement;
            if (envelope.LocalName != "DataEnvelope")
                throw new XmlException("Koreňový prvok nie je DataEnvelope.");
            var byId = new Dictionary<string, AuthObject>();
            foreach (XmlElement data in envelope.ChildNodes.OfType<XmlElement>().Where(e => e.NamespaceURI != Ds && e.HasAttribute("Id")))
            {
                XmlElement xml = data.ChildNodes.OfType<XmlElement>().FirstOrDefault();
                AuthObjects.Add(byId["#" + data.GetAttribute("Id")] = new AuthObject
                {
                    Id = Guid.NewGuid(),
                    CustomName = data.GetAttribute("Id"),
                    MimeType = data.HasAttribute("MimeType") ? data.GetAttribute("MimeType") : null,
                    Data = data.GetAttribute("Encoding").EndsWith("base64") ? Convert.FromBase64String(data.InnerText)
                        : Encoding.UTF8.GetBytes(xml?.OuterXml ?? data.InnerText),
                });
            }
            ReadSignatures(envelope, uri => byId.TryGetValue(uri, out AuthObject o) ? o : null, true, "");
        }

        /// <summary>
        /// The XAdES signatures among the children of the element: each is an authorization of the objects that its
        /// references name, and gives those objects their digest and, where the signature describes them, their
        /// mime type and description.
        /// </summary>
        void ReadSignatures(XmlElement parent, Func<string, AuthObject> referenced, bool zep, string asicType)
        {
            var ns = new XmlNamespaceManager(parent.OwnerDocument.NameTable);
            ns.AddNamespace("ds", Ds);
            ns.AddNamespace("xades", Xades);
            foreach (XmlElement signature in parent.ChildNodes.OfType<XmlElement>().Where(e => e.LocalName == "Signature" && e.NamespaceURI == Ds))
            {
                var authorization = new Authorization { AsicType = asicType };
                foreach (XmlElement reference in signature.SelectNodes("ds:SignedInfo/ds:Reference", ns))
                {
                    AuthObject data = referenced(reference.GetAttribute("URI"));
                    if (data == null)
                        continue;
                    data.DigestValue = data.DigestValue ?? reference.SelectSingleNode("ds:DigestValue", ns)?.InnerText.Trim();
                    var format = signature.SelectSingleNode(".//xades:DataObjectFormat[@ObjectReference='#" + reference.GetAttribute("Id") + "']", ns);
                    data.MimeType = data.MimeType ?? format?.SelectSingleNode("xades:MimeType", ns)?.InnerText;
                    data.Description = data.Description ?? format?.SelectSingleNode("xades:Description", ns)?.InnerText;
                    authorization.AuthorizedObjects.Add(data);
                }

                string signingTime = signature.SelectSingleNode(".//xades:SigningTime", ns)?.InnerText;
                if (signingTime != null)
                    authorization.AuthorizationTime = XmlConvert.ToDateTime(signingTime, XmlDateTimeSerializationMode.Utc);
                string certificate = signature.SelectSingleNode("ds:KeyInfo/ds:X509Data/ds:X509Certificate", ns)?.InnerText;
                if (certificate != null)
                    authorization.SignatureCertificate = Info(new X509CertificateParser().ReadCertificate(Convert.FromBase64String(certificate)));
                foreach (XmlNode token in signature.SelectNodes(".//xades:SignatureTimeStamp/xades:EncapsulatedTimeStamp", ns))
                {
                    var timeStamp = new TimeStampToken(new CmsSignedData(Convert.FromBase64String(token.InnerText)));
                    var authority = timeStamp.GetCertificates().EnumerateMatches(timeStamp.SignerID).FirstOrDefault();
                    authorization.TimeStamps.Add(new TimeStampInfo
                    {
                        TimeStampDateTimeUtc = timeStamp.TimeStampInfo.GenTime.ToUniversalTime(),
                        TimeStampSignatureCertificate = authority == null ? new SignatureCertificateInfo() : Info(authority),
                    });
                }
                authorization.TimeStampTF = authorization.TimeStamps.Count > 0;
                authorization.SignatureType = signature.SelectSingleNode(".//xades:QualifyingProperties", ns) == null ? "Unknown"
                    : signature.SelectSingleNode(".//xades:ArchiveTimeStamp", ns) != null ? (zep ? "XadesZepA" : "XadesBPLevelLTA")
                    : authorization.TimeStampTF ? (zep ? "XadesZepT" : "XadesBPLevelT")
                    : zep ? "XadesZepEpes" : "XadesBPLevelB";
                Authorizations.Add(authorization);
            }
        }

        /// <summary>The certificate's issuer and subject as rules (the subject is the mandatary).</summary>
        static SignatureCertificateInfo Info(X509Certificate certificate)
        {
            return new SignatureCertificateInfo
            {
                Issuer = Rules(certificate.IssuerDN, SignatureCertificateInfo.CertRuleType.DistinguishedNamePart),
                Mandatary = Rules(certificate.SubjectDN, SignatureCertificateInfo.CertRuleType.Person),
            };
        }

        static List<SignatureCertificateInfo.CertRule> Rules(X509Name name, SignatureCertificateInfo.CertRuleType type)
        {
            var oids = name.GetOidList();
            var values = name.GetValueList();
            return oids.Select((oid, i) => new SignatureCertificateInfo.CertRule
            {
                Type = type,
                Key = NameParts.TryGetValue(oid.Id, out string key) ? key : oid.Id,
                Value = values[i],
            }).ToList();
        }

        static XmlDocument Load(byte[] xml)
        {
            var document = new XmlDocument { PreserveWhitespace = true, XmlResolver = null };
            document.Load(new MemoryStream(xml));
            return document;
        }
    }
}
