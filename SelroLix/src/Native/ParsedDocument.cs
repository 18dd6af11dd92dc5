/*
 * Two holders for a signed data summary, its signature and a scid, each kept as the Base64 string
 * given to the constructor; private setters fix the values once built. The second type adds a list
 * of Document objects.
 */
using System.Collections.Generic;

namespace SelroLix.Native
{
    internal class ParsedDocument
    {
        public string SignedDataSummaryBase64 { private set; get; }
        public string SignedDataSummarySignatureBase64 { private set; get; }
        public string ScidBase64 { private set; get; }

        public ParsedDocument(string signedDataSummary, string signedDataSummarySignature, string scid)
        {
            SignedDataSummaryBase64 = signedDataSummary;
            SignedDataSummarySignatureBase64 = signedDataSummarySignature;
            ScidBase64 = scid;
        }
    }

    internal class ParsedDocumetWithFilesFromAsic
    {
        public string SignedDataSummaryBase64 { private set; get; }
        public string SignedDataSummarySignatureBase64 { private set; get; }
        public string ScidBase64 { private set; get; }
        public List<Document> Documents { private set; get; }

        /// <summary>
        /// documents defaults to null and the reference is stored without copying, so Documents is
        /// null when no list is passed and otherwise shares the caller's list.
        /// </summary>
        public ParsedDocumetWithFilesFromAsic(string signedDataSummary, string signedDataSummarySignature, string scid, List<Document> documents = null)
        {
            SignedDataSummaryBase64 = signedDataSummary;
            SignedDataSummarySignatureBase64 = signedDataSummarySignature;
            ScidBase64 = scid;
            Documents = documents;
        }
    }
}
