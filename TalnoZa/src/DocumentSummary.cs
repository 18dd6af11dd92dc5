using System.Collections.Generic;

namespace TalnoZa
{
    /// <summary>
    /// Souhrn podpisů dokumentu (Base64, tak jak ho vrátí nativní knihovna) a podepsané dokumenty.
    /// </summary>
    public class DocumentSummary
    {
        public string SignedDataSummary { get; private set; }

        public List<Document> Documents { get; private set; }

        public DocumentSummary(string signedDataSummary, List<Document> documents)
        {
            this.SignedDataSummary = signedDataSummary;
            this.Documents = documents;
        }
    }
}
