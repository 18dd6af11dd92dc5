using System;
using System.Collections.Generic;

namespace TalnoZa
{
    /// <summary>
    /// Výsledek ověření dokumentu.
    /// </summary>
    public class ZEPVerificationResult
    {
        /// <summary>
        /// Members are numbered by position from 0 (INDETERMINATE = 0 up to
        /// INCOMPLETE_AUTOMATIC_VALIDATION = 4). Inserting or reordering members changes the number
        /// of every later member.
        /// </summary>
        public enum VerificationStatus
        {

            /// <summary>
            /// ověření se nezdařilo.
            /// </summary>
            INDETERMINATE,

            /// <summary>
            /// chybné ověření. Podepsaný dokument neobstál v testech.
            /// </summary>
            INVALID,

            /// <summary>
            /// ověření proběhlo v pořádku.
            /// </summary>
            VALID,

            /// <summary>
            /// po předcházejícím závěru [VALID] je do podepsaného dokumentu přidána osoba
            /// </summary>
            INCOMPLETE_VALIDATION,

            /// <summary>
            /// neúplné ověření (jsou ověřeny zpravidla jen technické požadavky.
            /// </summary>
            INCOMPLETE_AUTOMATIC_VALIDATION
        }

        /* Final ZEP file. signed and updated ZEP file */
        /// <summary>
        /// Výstupní dokument jako byty.
        /// </summary>
        public byte[] SignedDocument { get; internal set; }

        /// <summary>
        /// Seznam dokumentů v ZEP.
        /// </summary>
        public List<Document> Documents { get; internal set; }

        /// <summary>
        /// Důvod chybného ověření.
        /// </summary>
        public string Reason { get; private set; }

        /// <summary>
        /// Kód chyby.
        /// </summary>
        public int ReasonCode { get; private set; }

        /// <summary>
        /// Stav ověření dokumentu.
        /// </summary>
        public VerificationStatus Status { get; private set; }

        /// <summary>
        /// Nejdřívější čas, ve kterém je vhodné požádat znovu o ověření dokumentu.
        /// </summary>
        public DateTime? NextVerifyDate { get; private set; }

        /// <summary>
        /// Ověřovací protokol v XML formě.
        /// </summary>
        public byte[] XmlReport { get; private set; }

        /// <summary>
        /// Signature from WS
        /// </summary>
        public byte[] ReportSignature { get; private set; }

        /// <summary>
        /// The arrays and the list are stored by reference, not copied, so later changes by the
        /// caller show through. Documents has an internal setter because VerifyZEP replaces it
        /// after construction with the list from its own parse.
        /// </summary>
        public ZEPVerificationResult(byte[] signedDocument,
                                     List<Document> documents,
                                     VerificationStatus status,
                                     DateTime? nextVerifyDate,
                                     int reasonCode,
                                     string reason,
                                     byte[] xmlReport,
                                     byte[] reportSignature)
        {
            this.SignedDocument = signedDocument;
            this.Documents = documents;
            this.Status = status;
            this.NextVerifyDate = nextVerifyDate;
            this.ReasonCode = reasonCode;
            this.Reason = reason;
            this.XmlReport = xmlReport;
            this.ReportSignature = reportSignature;
        }
    }
}
