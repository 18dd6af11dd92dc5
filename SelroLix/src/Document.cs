/*
 * Holds one document's identity, location, type, encoding, decode flag, raw bytes, length and
 * signature index. The constructor copies all nine arguments into properties with private setters,
 * so no outside code can reassign them later.
 */
using System;
using System.Text;

namespace SelroLix
{
    /// <summary>
    /// Model for Document
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Constructor for Document
        /// </summary>
        public Document(string id, string uri, string refType, string mimeType, string encoding, bool isDecodedSuccessfully, byte[] content, int contentLength, int signatureIndex)
        {
            this.ID = id;
            this.Uri = uri;
            this.RefType = refType;
            this.MimeType = mimeType;
            this.Encoding = encoding;
            this.ISDecodedSuccessfully = isDecodedSuccessfully;
            this.Content = content;
            // The length is stored exactly as passed, and nothing here compares it with
            // Content.Length.
            this.ContentLength = contentLength;
            // The signature index is kept as a plain int with no range check.
            this.SignatureIndex = signatureIndex;
        }

        public string ID { get; private set; }
        public string Uri { get; private set; }
        public string RefType { get; private set; }
        public string MimeType { get; private set; }
        public string Encoding { get; private set; }
        public bool ISDecodedSuccessfully { get; private set; }
        public byte[] Content { get; private set; }
        public int ContentLength { get; private set; }
        public int SignatureIndex { get; private set; }
    }
}
