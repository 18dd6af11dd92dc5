using System;
using System.Linq;
using SelroLix.Native;

namespace SelroLix
{
    /// <summary>
    /// Model class of ZensaNiaProcessedResultTL
    /// </summary>
    public class ZensaNiaProcessedResultTL
    {
        /// <summary>
        /// Creates ZensaNiaProcessedResultTL from configuration file
        /// </summary>
        /// <param name="configFileName">name of configuration file</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ZensaNiaProcessedResultTL(string configFileName)
        {
            _verifier = new ZensaNia(configFileName);
            // As in ZensaNiaProcessedResult, the protocol signature is not checked, so the TL
            // processing receives the report as the service returned it.
            _verifier.DisableVerifyProtocolSignature();
        }

        /// <summary>
        /// Creates ZensaNiaProcessedResultTL using parameters
        /// </summary>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ZensaNiaProcessedResultTL(ConnectionParameters parameters, string xmlSchemasPath, string caCertPath = null, uint compatibilityMode = 2, RenewParameters renewParams = null)
        {
            _verifier = new ZensaNia(parameters, xmlSchemasPath, caCertPath, compatibilityMode, renewParams);
            _verifier.DisableVerifyProtocolSignature();
        }

        /// <summary>
        /// Verifies the signed document and returns processed verification result according to TL.
        /// </summary>
        /// <param name="signedDocumentFilename">the full path to the signed document</param>
        /// <param name="filename">the full path to the resulting verification protocol file (If NULL, changes are saved internally on the server. 
        /// The resulting verification protocol file can be saved by GetVerifyProtocol method)</param>
        /// <param name="verifyTime">the date of verification (If NULL, the verification will be performed with the date of verification set as the date of the server)</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ProcessedVerificationReportTL Verify(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            VerificationReport report = _verifier.Verify(signedDocumentFilename, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTL(report.Protocol, report.Signature);
        }

        /// <summary>
        /// Verifies the ASIC-S document and returns processed verification result according to TL.
        /// </summary>
        /// <param name="signedDocumentFilename">the full path to the signed document</param>
        /// <param name="filename">the full path to the resulting verification protocol file (If NULL, changes are saved internally on the server. 
        /// The resulting verification protocol file can be saved by GetVerifyProtocol method)</param>
        /// <param name="verifyTime">the date of verification (If NULL, the verification will be performed with the date of verification set as the date of the server)</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ProcessedVerificationReportTLWithDocument VerifyAsicWithDocuments(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            VerificationReportWithDocuments report = _verifier.VerifyAsicWithDocuments(signedDocumentFilename, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTLWithDocument(report.Protocol, report.Signature, report.Documents);
        }

        /// <summary>
        /// Verifies the signed document and returns processed verification result according to TL.
        /// </summary>
        /// <param name="signedDocument">the signed document as byte array</param>
        /// <param name="filename">the full path to the resulting verification protocol file (If NULL, changes are saved internally on the server. 
        /// The resulting verification protocol file can be saved by GetVerifyProtocol method)</param>
        /// <param name="verifyTime">the date of verification (If NULL, the verification will be performed with the date of verification set as the date of the server)</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ProcessedVerificationReportTL Verify(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            VerificationReport report = _verifier.Verify(signedDocument, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTL(report.Protocol, report.Signature);
        }

        /// <summary>
        /// Verifies ASIC-S document according to TL and returns list of documents together with verification report.
        /// </summary>
        public ProcessedVerificationReportTLWithDocument VerifyAsicWithDocuments(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            VerificationReportWithDocuments report = _verifier.VerifyAsicWithDocuments(signedDocument, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTLWithDocument(report.Protocol, report.Signature, report.Documents);
        }

        /// <summary>
        /// Verifies the signed document in CAdES format with external signed data. Returns processed verification result according to TL.
        /// </summary>
        /// <param name="signedDocumentFilename">the full path to the signed document</param>
        /// <param name="signedDocumentSignatureFilename">the full path to the signature of the signed document</param>
        /// <param name="filename">the full path to the resulting verification protocol file (If NULL, changes are saved internally on the server.
        /// The resulting verification protocol file can be saved by GetVerifyProtocol method)</param>
        /// <param name="verifyTime">the date of verification (If NULL, the verification will be performed with the date of verification set as the date of the server)</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ProcessedVerificationReportTL VerifyCadesExternal(string signedDocumentFilename, string signedDocumentSignatureFilename, string filename, DateTime? verifyTime)
        {
            VerificationReport report = _verifier.VerifyCadesExternal(signedDocumentFilename, signedDocumentSignatureFilename, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTL(report.Protocol, report.Signature);
        }

        /// <summary>
        /// Verifies the signed document in CAdES format with external signed data. Returns processed verification result according to TL.
        /// </summary>
        /// <param name="signedDocument">the signed document as a byte array</param>
        /// <param name="signedDocumentSignature">the signature of the signed document as a byte array</param>
        /// <param name="filename">the full path to the resulting verification protocol file (If NULL, changes are saved internally on the server.
        /// The resulting verification protocol file can be saved by GetVerifyProtocol method)</param>
        /// <param name="verifyTime">the date of verification (If NULL, the verification will be performed with the date of verification set as the date of the server)</param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public ProcessedVerificationReportTL VerifyCadesExternal(byte[] signedDocument, byte[] signedDocumentSignature, string filename, DateTime? verifyTime)
        {
            VerificationReport report = _verifier.VerifyCadesExternal(signedDocument, signedDocumentSignature, filename, verifyTime);
            return SelroLixNativeDLL.Instance.ProcessVerificationResultTL(report.Protocol, report.Signature);
        }

        /// <summary>
        /// Sets the compatibility mode of ZensaNia
        /// </summary>
        public void SetCompatibilityMode(uint mode)
        {
            SelroLixNativeDLL.Instance.SetCompatibilityMode(mode);
        }

        /// <summary>
        /// Returns the current compatibility mode of ZensaNia
        /// </summary>
        public uint GetCompatibilityMode()
        {
            return SelroLixNativeDLL.Instance.GetCompatibilityMode();
        }        
        private ZensaNia _verifier;

        /// <summary>
        /// The log4net logger
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(ZensaNiaProcessedResult));
    }
}
