// Stand-in of the DSig signing component: the plug-ins that check the program's XML against its XSD and XSLT and make it an object to sign.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Xsl;

namespace DSig
{
    /// <summary>
    /// An object that a signature signs: an XML element enveloped with the signature (XAdES-ZEP), or a file of
    /// the ASiC container.
    /// </summary>
    internal sealed class SignedObject
    {
        public string Id, Description, MimeType;
        public XmlElement Xml;
        public byte[] File;
    }

    /// <summary>
    /// The XML data of a XAdES-ZEP signature.
    /// </summary>
    [ComVisible(true), ProgId("DSig.XmlPlugin")]
    public class XmlPlugin
    {
        public string ErrorMessage { get; private set; } = "";

        /// <summary>
        /// The XML, valid against the XSD of the namespace given and shown by the XSLT; null with ErrorMessage
        /// when it is not.
        /// </summary>
        public object CreateObject(string objectId, string description, string xml, string xsd, string xsdNamespaceUri, string xsdUri, string xslt, string xsltUri)
        {
            XmlDocument data = Plugin.Checked(xml, xsd, xsdNamespaceUri, xslt, out string error);
            ErrorMessage = error ?? "";
            return data == null ? null : new SignedObject { Id = objectId, Description = description, MimeType = "application/xml", Xml = data.DocumentElement };
        }
    }

    /// <summary>
    /// The XML data of an ASiC signature, in an XML data container (XDC) that names its XSD and XSLT by URI and
    /// digest.
    /// </summary>
    [ComVisible(true), ProgId("DSig.XmlBpPlugin")]
    public class XmlBpPlugin
    {
        public const string MEDIA_DESTINATION_TYPE_DESC_TXT = "TXT";
        public const string XDC_NAMESPACE_URI_V1_1 = "http://data.gov.sk/def/container/xmldatacontainer+xml/1.1";

        public string ErrorMessage { get; private set; } = "";

        public object CreateObject(string objectId, string description, string identifier, string xml, string namespaceUri, string version,
            string xsd, string xsdUri, string xslt, string xsltUri, string mediaDestinationTypeDescription, string language, string targetEnvironment,
            bool schemasReferenced, string containerNamespaceUri)
        {
            XmlDocument data = Plugin.Checked(xml, xsd, namespaceUri, xslt, out string error);
            ErrorMessage = error ?? (schemasReferenced ? "" : "Stand-in vie schémy len odkazovať, nie vložiť.");
            if (ErrorMessage != "")
                return null;
            XNamespace xdc = containerNamespaceUri;
            var container = new XElement(xdc + "XMLDataContainer", new XAttribute(XNamespace.Xmlns + "xdc", xdc),
                new XElement(xdc + "XMLData", new XAttribute("ContentType", "application/xml; charset=UTF-8"), new XAttribute("Identifier", identifier), new XAttribute("Version", version),
                    XElement.Load(new XmlNodeReader(data.DocumentElement))),
                new XElement(xdc + "UsedSchemasReferenced",
                    new XElement(xdc + "UsedXSDReference", Plugin.Digest(xsd), xsdUri),
                    new XElement(xdc + "UsedPresentationSchemaReference", new XAttribute("ContentType", "application/xslt+xml"), Plugin.Digest(xslt),
                        new XAttribute("Language", language), new XAttribute("MediaDestinationTypeDescription", mediaDestinationTypeDescription),
                        targetEnvironment == null ? null : new XAttribute("TargetEnvironment", targetEnvironment), xsltUri)));
            return new SignedObject
            {
                Id = objectId,
                Description = description,
                MimeType = "application/vnd.gov.sk.xmldatacontainer+xml",
                File = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + container.ToString(SaveOptions.DisableFormatting))
            };
        }
    }

    /// <summary>
    /// The PDF plug-ins: the program only asks whether they are there.
    /// </summary>
    [ComVisible(true), ProgId("DSig.PdfPlugin")]
    public class PdfPlugin
    {
    }

    [ComVisible(true), ProgId("DSig.PdfBpPlugin")]
    public class PdfBpPlugin
    {
    }

    internal static class Plugin
    {
        /// <summary>
        /// The XML, when it is valid against the XSD (whose target namespace must be the one given) and the XSLT
        /// loads; else null and the reasons.
        /// </summary>
        public static XmlDocument Checked(string xml, string xsd, string namespaceUri, string xslt, out string error)
        {
            var problems = new List<string>();
            try
            {
                var settings = new XmlReaderSettings { ValidationType = ValidationType.Schema };
                settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                settings.Schemas.Add(namespaceUri, XmlReader.Create(new StringReader(xsd)));
                settings.ValidationEventHandler += (sender, e) => problems.Add(e.Message);
                var data = new XmlDocument { PreserveWhitespace = true };
                data.Load(XmlReader.Create(new StringReader(xml), settings));
                new XslCompiledTransform().Load(XmlReader.Create(new StringReader(xslt)));
                if (problems.Count == 0)
                {
                    error = null;
                    return data;
                }
            }
            catch (Exception e) when (e is XmlException || e is XmlSchemaException || e is XsltException || e is ArgumentNullException)
            {
                problems.Add(e.Message);
            }
            error = "Údaje nie sú platné: " + string.Join(" ", problems);
            return null;
        }

        /// <summary>
        /// The XDC digest attributes of a schema: SHA-256 of its canonical form.
        /// </summary>
        public static XAttribute[] Digest(string schema)
        {
            var document = new XmlDocument { PreserveWhitespace = true };
            document.LoadXml(schema);
            var canonical = new XmlDsigC14NTransform();
            canonical.LoadInput(document);
            byte[] digest = SHA256.Create().ComputeHash((Stream)canonical.GetOutput(typeof(Stream)));
            return new[]
            {
                new XAttribute("DigestMethod", "urn:oid:2.16.840.1.101.3.4.2.1"),
                new XAttribute("DigestValue", Convert.ToBase64String(digest)),
                new XAttribute("TransformAlgorithm", SignedXml.XmlDsigC14NTransformUrl)
            };
        }
    }
}
