/*
 * Works out a document's format from its raw bytes. GetDocumentType tries the checks in a fixed
 * order (PDF header, CMS decode, XML parse, ZIP signature) and returns the first match, or Other
 * if none match. Each check reports a mismatch as false. The one exception is IsXML, which throws
 * for an XML document whose root element is xzep:DataEnvelope, and that exception passes out
 * through GetDocumentType.
 */
using System;
using System.Security.Cryptography.Pkcs;
using System.Text;
using System.IO;
using System.Xml;

using SelroLix;
using SelroLix.Exceptions;

namespace SelroLix.Utilities
{
    /// <summary>
    /// Model class of Document
    /// </summary>
    public class Document
    {
        /// <summary>
        /// The log4net logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(Document));

        /// <summary>
        /// PDF header
        /// </summary>
        static readonly byte[] _pdfHeader = Encoding.ASCII.GetBytes("%PDF-");

        /// <summary>
        /// Gets type of document
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static DocumentType GetDocumentType(byte[] content)
        {
            log.Debug("Trying to detect document type.");

            // Order matters because the first match wins. The ASiC check runs only after the CMS
            // decode and XML parse have both failed on the same bytes.
            if (IsPDF(content))
            {
                return DocumentType.PDF;
            }

            if (IsCMS(content))
            {
                return DocumentType.CMS;
            }

            if (IsXML(content))
            {
                return DocumentType.XML;
            }

            if (IsASiC(content))
            {
                return DocumentType.ASiC;
            }

            log.Info("All attempts to recognize the document type has failed. The document type is unknown.");
            return DocumentType.Other;
        }

        /// <summary>
        /// Checks document for ASiC type
        /// </summary>
        /// <param name="content">tested document in byte array</param>
        /// <returns>true if it is ASiC</returns>
        public static bool IsASiC(byte[] content)
        {
            log.Debug("Detecting whether the document is a PKZIP file (ASiC-S)...");

            try
            {
                // Any exception here, for example from a null array, is logged and reported as not
                // ASiC.
                return CheckSignatureZIP(content);
            }
            catch (Exception e)
            {
                log.Info("Attempt to detect PKZIP signature failed.", e);
                return false;
            }
        }

        /// <summary>
        /// Checks document for ASiC format based on stream of bytes.
        /// </summary>
        /// <param name="content">Document as byte array</param>
        /// <returns>true if it is ASiC</returns>
        public static bool CheckSignatureZIP(byte[] content)
        {
            int fileSignatureLength = 4;
            // BitConverter.ToString writes bytes as uppercase hex pairs joined by hyphens, so the
            // first four bytes are compared against this text.
            string fileSignature = "50-4B-03-04";

            using (MemoryStream fs = new MemoryStream(content))
            {
                // Inputs shorter than four bytes, including empty arrays, return false before any
                // read. This also guarantees the read loop below can finish.
                if (fs.Length < fileSignatureLength)
                {
                    return false;
                }

                byte[] file_signature = new byte[fileSignatureLength];

                int remaining = fileSignatureLength;
                int i = 0;
                // Read may return fewer bytes than asked for, so the loop keeps reading until all
                // four header bytes are in the buffer.
                while (remaining > 0)
                {
                    int read = fs.Read(file_signature, i, remaining);
                    remaining -= read;
                    i += read;
                }
                if ((BitConverter.ToString(file_signature) == fileSignature))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// checks for header "%PDF-"
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsPDF(byte[] content)
        {
            log.Debug("Detecting whether the document is a PDF file...");

            // Fewer than five bytes cannot hold the header. Otherwise the bytes are compared at
            // offset 0: "%PDF-1.7" matches after five equal comparisons.
            if (content.Length < _pdfHeader.Length)
            {
                log.Info("Document does not contain PDF header.");
                return false;
            }

            for (int i = 0; i < _pdfHeader.Length; i++)
            {
                if (content[i] != _pdfHeader[i])
                {
                    log.Info("Document does not contain PDF header.");
                    return false;
                }
            }

            log.Info("Document contains PDF header. It is a PDF file.");
            return true;
        }

        /// <summary>
        /// checks if document is XML
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsXML(byte[] content)
        {
            log.Debug("Detecting whether the document is a XML file...");

            using (MemoryStream st = new MemoryStream(content))
            {
                XmlDocument xmlDocument;
                try
                {
                    xmlDocument = new XmlDocument();
                    // Without a resolver, Load does not fetch external DTDs or entities that the
                    // document refers to.
                    xmlDocument.XmlResolver = null;
                    xmlDocument.Load(st);
                    log.Info("Document was succesfully parsed as a XML.");
                }
                catch (XmlException e)
                {
                    log.Info("Attempt to parse the document as a XML failed.", e);

                    return false;
                }

                if (xmlDocument.SelectSingleNode("/*").Name == "xzep:DataEnvelope")
                {
                    log.Error("xades-zep is not supported");

                    throw DORTELORVerifyException.FromNet(
                        "Předaný typ dokumentu není knihovnou podporován.", 
                        (int)NetErrors.unsupportedSignatureType, 
                        null);
                }
            }

            // Any other well-formed XML document counts as XML.
            return true;
        }

        /// <summary>
        /// Checks if content is CMS message
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsCMS(byte[] content)
        {
            log.Debug("Detecting whether the document is a CMS message...");

            try
            {
                SignedCms cms = new SignedCms();
                // Decode throws CryptographicException for bytes that are not a CMS signed-data
                // message, and only that exception becomes false here.
                cms.Decode(content);
                log.Info("Document was succesfully parsed as a CMS message.");
                return true;
            }
            catch (System.Security.Cryptography.CryptographicException e)
            {
                log.Info("Attempt to parse the document as a CMS message failed.", e);
                return false;
            }
        }
    }
}
