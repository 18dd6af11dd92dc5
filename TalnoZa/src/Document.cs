using System;
using System.Collections.Generic;
using System.Xml;

namespace TalnoZa
{
    /// <summary>
    /// Dokument podepsaný v ZEP: jeho obsah a MIME typ.
    /// </summary>
    public class Document
    {
        public byte[] Content { get; private set; }

        public string MimeType { get; private set; }

        public Document(byte[] content, string mimeType)
        {
            this.Content = content;
            this.MimeType = mimeType;
        }

        /// <summary>
        /// Reads the list of documents that the native library gives for an XZEP:
        /// &lt;Documents&gt;&lt;Document MimeType="..."&gt;Base64 content&lt;/Document&gt;...&lt;/Documents&gt;.
        /// No XML gives an empty list.
        /// </summary>
        public static List<Document> ParseXml(string documentsXml)
        {
            var documents = new List<Document>();
            if (string.IsNullOrEmpty(documentsXml))
                return documents;

            var xml = new XmlDocument();
            xml.LoadXml(documentsXml);
            foreach (XmlElement document in xml.SelectNodes("/Documents/Document"))
                documents.Add(new Document(Convert.FromBase64String(document.InnerText), document.GetAttribute("MimeType")));
            return documents;
        }
    }
}
