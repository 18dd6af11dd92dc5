/*
 * Wraps the native signature library in a lazily created singleton. SchemasPath and CACertPath
 * must be set before the first Instance access, because the constructor reads them only once to
 * initialise the library. Each public method copies its managed byte arrays into CoTaskMem buffers
 * and passes them to a P/Invoke call. A non-zero return becomes a QuameRaException. Native output
 * buffers and strings are copied into managed objects and then released through the library's own
 * free functions, while the method's own input buffers are released in its finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using log4net;
using TalnoZa.Exceptions;
using System.Xml;

namespace TalnoZa.Native
{

	/// <summary>
	/// Třída pro manipulaci s knihovnou
	/// </summary>
    internal sealed class VerifyZEPClientNativeDLL
    {

        #region Private vars
        /// <summary>
        /// A single logger shared by the instance and the static helpers; it also receives the
        /// messages for native errors before they are thrown.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(VerifyZEPClientNativeDLL));
        /// <summary>
        /// volatile so that the double-checked read in Instance never sees a reference to a
        /// half-constructed object.
        /// </summary>
        private static volatile VerifyZEPClientNativeDLL _instance;
        /// <summary>
        /// Backing store for SchemasPath, kept trimmed and ending in a path separator.
        /// </summary>
        private static string xmlSchemasPath;
        private static string caCertPath;
        /// <summary>
        /// Guards creation of _instance so that the native initialisation runs at most once, even
        /// under concurrent first access.
        /// </summary>
        private static object syncRoot = new Object();


        #endregion

        #region Konstruktory

        /// <summary>
        /// Vnitřní konstruktor. Inicializuje nativní knihovnu.
        /// </summary>
        private VerifyZEPClientNativeDLL(string schemasPath, string caCertPath)
        {
            // Initialises the native library with the schema and certificate paths, then hooks
            // native logging into log4net. Any failure, including a native error code, ends up
            // wrapped in one QuameRaException.
            log.Info("VerifyZEPClientNativeDLL() - init native..");
            try
            {
                // The paths are null if the static properties were never set. The default flags
                // are passed, not IvzcInitMultithreaded.
                int error = VerifyZEPClientPInvoke.IVZC_InitializeLibrary(schemasPath, caCertPath, VerifyZEPClientPInvoke.IvzcInitDefault);

                // Zero means success; any other value is decoded by TalnoZaError inside
                // FromTalnoZaErrorCode.
                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("IVZC_InitializeLibrary() failed.", ex);
                    throw ex;
                }

                log.Info("IVZC_InitializeLibrary() succeed.");
                // Returns IntPtr.Zero if the wrapper library cannot be used. In that case native
                // logging is simply skipped.
                IntPtr nativeLog4Net = GetNativeLog4Net();

                // A logging setup failure is only logged and does not stop initialisation, unlike
                // a failure of IVZC_InitializeLibrary.
                if (nativeLog4Net != IntPtr.Zero && VerifyZEPClientPInvoke.IVZC_InitializeLogging(nativeLog4Net) != 0)
                {
                    log.Error("IVZC_InitializeLogging failed");
                }
            }
            catch (Exception ex)
            {
                // The QuameRaException thrown above is also caught here. The caller therefore
                // receives an outer exception, and the decoded native error is in InnerException.
                log.Error("VerifyZEPClientNativeDLL() - init native Exception: " + ex.Message);
                throw new QuameRaException("Chyba při inicializaci nativní knihovny a logování", ex);
            }
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the instance. The status returned by
        /// IVZC_Uninitialize is not checked.
        /// </summary>
        ~VerifyZEPClientNativeDLL()
        {
            VerifyZEPClientPInvoke.IVZC_Uninitialize();
        }

        /// <summary>
        /// The setter trims the value and appends a backslash when it has no trailing separator, so
        /// " C:\schemas " becomes "C:\schemas\". A null value stays null, and a blank value becomes
        /// "" without a separator.
        /// </summary>
        public static string SchemasPath
        {
            get
            {
                return xmlSchemasPath;
            }
            set
            {
                xmlSchemasPath = value?.Trim();
                if (!String.IsNullOrEmpty(xmlSchemasPath) && !xmlSchemasPath.EndsWith(@"\") && !xmlSchemasPath.EndsWith(@"/"))
                    xmlSchemasPath += @"\";
            }
        }

        /// <summary>
        /// Only trimmed; unlike SchemasPath, no separator is added.
        /// </summary>
        public static string CACertPath
        {
            get
            {
                return caCertPath;
            }
            set
            {
                caCertPath = value?.Trim();
            }
        }


        /// <summary>
        /// [Static] Pokusí se načíst nativní knihovnu a inicializovat logování.
        /// </summary>
        public static VerifyZEPClientNativeDLL Instance
        {
            // If the constructor throws, _instance stays null and the next access tries the
            // initialisation again. Once an instance exists, later changes to the paths have no
            // effect.
            get
            {
                if (_instance == null)
                {
                    lock (syncRoot)
                    {
                        if (_instance == null)
                            _instance = new VerifyZEPClientNativeDLL(SchemasPath, CACertPath);
                    }
                }
                return _instance;
            }
        }

        #endregion

        #region Metody

        /// <summary>
        /// Metoda pro získání souhrnu podpisů dokumentu XAdES.
        /// </summary>
        /// <returns></returns>
        public DocumentSummary ParseXZEPNative(byte[] signedDocument, string filename)
        {
            int error;
            IntPtr signedDocument_ptr = IntPtr.Zero;
            // Receives a pointer to an ANSI string allocated by the native side. It must be
            // released with IVZC_FreeString, which GetNativeStringAndFree does.
            IntPtr signedDataSummary_ptr = IntPtr.Zero; // Requires Dispose()
            try
            {
                log.Debug("ParseXZEPNative()");
                VerifyZEPClientPInvoke.XadesData xades = new VerifyZEPClientPInvoke.XadesData();

                // signedDocument must not be null, because its Length is read here.
                xades.fileSize = (uint)signedDocument.Length;
                xades.filename = filename;
                // SizeOf(byte) is 1, so the buffer is exactly as long as the array, for example
                // 1024 bytes for a 1 KB document.
                signedDocument_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, signedDocument_ptr, signedDocument.Length);
                xades.file = signedDocument_ptr;

                // The XadesData class is marshalled as a pointer to a sequential struct, with the
                // file name as a UTF-16 string.
                error = VerifyZEPClientPInvoke.IVZC_CreateXadesZEPSignedDataSummary(xades, ref signedDataSummary_ptr);

                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ParseXZEPNative() - IVZC_ParseZEPf() failed.", ex);
                    throw ex;
                }

                // Copies the summary into a managed string and frees the native copy. A null
                // pointer yields null.
                string signedDataSummaryXml = GetNativeStringAndFree(signedDataSummary_ptr);
                log.Info("ParseXZEPNative() succeed");
                // Only the summary is returned; the document list is null in this variant.
                return new DocumentSummary(signedDataSummaryXml, null);
            }
            finally
            {
                // Only the managed-allocated input buffer is freed here; native outputs are
                // released by the string helper.
                if (signedDocument_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(signedDocument_ptr);
            }
        }


        /// <summary>
        /// Metoda pro získání souhrnu podpisů dokumentu XAdES včetně podepsaných dokumentů.
        /// </summary>
        /// <returns></returns>
        public DocumentSummary ParseXZEPNativeWithDocs(byte[] signedDocument, string filename)
        {
            int error;
            IntPtr signedDocument_ptr = IntPtr.Zero;
            IntPtr signedDataSummary_ptr = IntPtr.Zero; // Requires Dispose()
            IntPtr documents_ptr = IntPtr.Zero;
            try
            {
                log.Debug("ParseXZEPNative()");
                VerifyZEPClientPInvoke.XadesData xades = new VerifyZEPClientPInvoke.XadesData();

                xades.fileSize = (uint)signedDocument.Length;
                xades.filename = filename;
                signedDocument_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, signedDocument_ptr, signedDocument.Length);
                xades.file = signedDocument_ptr;

                // Writes two native ANSI strings: the signature summary and an XML description of
                // the signed documents.
                error = VerifyZEPClientPInvoke.IVZC_CreateXadesZEPSignedDataSummaryWithDocsXml(xades, ref signedDataSummary_ptr, ref documents_ptr);

                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ParseXZEPNative() - IVZC_ParseZEPf() failed.", ex);
                    throw ex;
                }

                string signedDataSummaryXml = GetNativeStringAndFree(signedDataSummary_ptr);
                // The documents XML is freed first and then parsed into Document objects.
                List<Document> documents = Document.ParseXml(GetNativeStringAndFree(documents_ptr));
                log.Info("ParseXZEPNative() succeed");
                return new DocumentSummary(signedDataSummaryXml, documents);
            }
            finally
            {
                if (signedDocument_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(signedDocument_ptr);
            }
        }


        /// <summary>
        /// Metoda pro extrakci dokumentu (bez uživatelského rozhraní)
        /// </summary>
        /// <returns></returns>
        public Document ExtractZEPfNative(byte[] signedDocument, string mimetype)
        {
            int error;
            IntPtr signedDocument_ptr = IntPtr.Zero;
            IntPtr mimetype_ptr = IntPtr.Zero;
            try
            {
                log.Debug("ExtractZEPfNative()");
                string mimeType = "";

                // Output struct; the native call fills in its file pointer and fileSize, which the
                // [In, Out] marshalling copies back.
                VerifyZEPClientPInvoke.Data document = new VerifyZEPClientPInvoke.Data();

                VerifyZEPClientPInvoke.Data archiveZEPf = new VerifyZEPClientPInvoke.Data();
                archiveZEPf.fileSize = (uint)signedDocument.Length;
                signedDocument_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, signedDocument_ptr, signedDocument.Length);
                archiveZEPf.file = signedDocument_ptr;

                // mimetype is sent as an ANSI string. The native side returns the document's own
                // MIME type through mimetype_ptr.
                error = VerifyZEPClientPInvoke.IVZC_ExtractZEPf(archiveZEPf, mimetype, document, ref mimetype_ptr);

                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ExtractZEPfNative() - IVZC_ExtractZEPf() failed.", ex);
                    throw ex;
                }

                // The bytes must be copied out before IVZC_FreeData releases the native buffer
                // that document.file points to.
                byte[] outDocument = new byte[document.fileSize];
                Marshal.Copy(document.file, outDocument, 0, (int)document.fileSize);

                // The initial empty value of mimeType is replaced here, and becomes null if the
                // native side returned no string.
                mimeType = GetNativeStringAndFree(mimetype_ptr);

                // Returns the native document buffer to the library; its status is checked like
                // any other call.
                error = VerifyZEPClientPInvoke.IVZC_FreeData(document);
                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ExtractZEPfNative() - IVZC_FreeData() failed.", ex);
                    throw ex;
                }

                log.Info("ExtractZEPfNative() succeed");
                return new Document(outDocument, mimeType);
            }
            finally
            {
                if (signedDocument_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(signedDocument_ptr);
            }
        }


        // zkrácená verze bez výsledků verifikace
        /// <summary>
        /// Metoda pro získání dokumentu a jeho existujících podpisů (bez uživatelského rozhraní)
        /// </summary>
        /// <returns></returns>
        public DocumentSummary ParseZEPfNative(byte[] signedDocument, string mimetype)
        {
            int error;
            IntPtr signedDocument_ptr = IntPtr.Zero;
            IntPtr mimetype_ptr = IntPtr.Zero;
            IntPtr signedDataSummary_ptr = IntPtr.Zero; // Requires Dispose()
            try
            {
                log.Debug("ParseZEPfNative()");
                string outMimetype;

                VerifyZEPClientPInvoke.Data document = new VerifyZEPClientPInvoke.Data();

                VerifyZEPClientPInvoke.Data archiveZEPf = new VerifyZEPClientPInvoke.Data();
                archiveZEPf.fileSize = (uint)signedDocument.Length;
                signedDocument_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, signedDocument_ptr, signedDocument.Length);
                archiveZEPf.file = signedDocument_ptr;

                // Combines the work of ExtractZEPfNative with a summary: one call yields the
                // document, its MIME type and the signature summary.
                error = VerifyZEPClientPInvoke.IVZC_ParseZEPf(archiveZEPf, mimetype, ref signedDataSummary_ptr, document, ref mimetype_ptr);

                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ParseZEPfNative() - IVZC_ParseZEPf() failed.", ex);
                    throw ex;
                }

                // Copied before IVZC_FreeData below, for the same reason as in ExtractZEPfNative.
                byte[] outDocument = new byte[document.fileSize];
                Marshal.Copy(document.file, outDocument, 0, (int)document.fileSize);

                outMimetype = GetNativeStringAndFree(mimetype_ptr);
                // Both strings are ANSI and are freed through IVZC_FreeString by the helper.
                string signedDataSummaryXml = GetNativeStringAndFree(signedDataSummary_ptr);

                error = VerifyZEPClientPInvoke.IVZC_FreeData(document);
                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("ParseZEPfNative() - IVZC_FreeData() failed.", ex);
                    throw ex;
                }

                log.Info("ParseZEPfNative() succeed");
                var doc = new Document(outDocument, outMimetype);
                // The summary always carries exactly one document, the one extracted from the
                // archive.
                return new DocumentSummary(signedDataSummaryXml, new List<Document>() { doc });
            }
            finally
            {
                if (signedDocument_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(signedDocument_ptr);
            }
        }


        /// <summary>
        /// Zpracování výsledku verifikace a vrácení takto upraveného ZEPF
        /// </summary>
        /// <returns></returns>
        public ZEPVerificationResult VerifyResultNative(byte[] signedDocument, byte[] protocolXML, byte[] extSignCAdES, SignedDataModified[] modifiedSignatures)
        {
            log.Debug("VerifyResultNative()");
            int error;
            IntPtr signedDocument_ptr = IntPtr.Zero;
            IntPtr protocolXML_ptr = IntPtr.Zero;
            IntPtr extSignCAdES_ptr = IntPtr.Zero;
            string modifiedSignatures_xmlStr = null;
            // Stays null on the early return paths; otherwise it holds the result built at the end
            // of the try block.
            ZEPVerificationResult rVal = null;

            try
            {
                VerifyZEPClientPInvoke.Data archiveZEPf = new VerifyZEPClientPInvoke.Data();
                // The three inputs are all required, since each Length is read without a null
                // check.
                archiveZEPf.fileSize = (uint)signedDocument.Length;

                VerifyZEPClientPInvoke.Data protocol = new VerifyZEPClientPInvoke.Data();
                protocol.fileSize = (uint)protocolXML.Length;

                VerifyZEPClientPInvoke.Data extSign = new VerifyZEPClientPInvoke.Data();
                extSign.fileSize = (uint)extSignCAdES.Length;


                signedDocument_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, signedDocument_ptr, signedDocument.Length);
                archiveZEPf.file = signedDocument_ptr;
                protocolXML_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * protocolXML.Length);
                Marshal.Copy(protocolXML, 0, protocolXML_ptr, protocolXML.Length);
                protocol.file = protocolXML_ptr;
                extSignCAdES_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * extSignCAdES.Length);
                Marshal.Copy(extSignCAdES, 0, extSignCAdES_ptr, extSignCAdES.Length);
                extSign.file = extSignCAdES_ptr;

                // Modified signatures are optional. When they are null, a null string is passed
                // and the native call receives no modification XML.
                if (modifiedSignatures != null)
                {
                    modifiedSignatures_xmlStr = CreateXML_SignedDataModified(modifiedSignatures);
                    // The method returns null instead of throwing. The finally block still frees
                    // the three input buffers, but the success log below is not reached.
                    if (String.IsNullOrEmpty(modifiedSignatures_xmlStr))
                    {
                        log.Error("VerifyResultNative() - modifiedSignatures_xmlStr is null or empty");
                        return null;
                    }
                }

                // Output slots for the native call: status and reason code as ints, and the reason
                // and next-verification time as wide strings.
                int verifyStatus = 0;
                int reasonCode = 0;
                IntPtr nextTime_ptr = IntPtr.Zero;
                IntPtr reason_ptr = IntPtr.Zero;

                VerifyZEPClientPInvoke.Data outArchiveZEPf = new VerifyZEPClientPInvoke.Data();

                // outArchiveZEPf is filled by the native side with the buffer of the modified
                // archive.
                error = VerifyZEPClientPInvoke.IVZC_ProcessVerificationResult(archiveZEPf, protocol, extSign, modifiedSignatures_xmlStr, ref verifyStatus, ref nextTime_ptr, ref reason_ptr, ref reasonCode, outArchiveZEPf);

                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("VerifyResultNative() - IVZC_ProcessVerificationResult() failed.", ex);
                    throw ex;
                }

                log.Debug("VerifyResultNative() - processing result");
                byte[] modifiedDocument = null;

                // An empty output archive is reported as null instead of as an exception. In that
                // case the buffer is not passed to IVZC_FreeData; the native strings are freed.
                if (outArchiveZEPf.fileSize == 0)
                {
                    log.Error("VerifyResultNative() - IVZC_ModifiedZEPf is null.");
                    GetNativeWStringAndFree(reason_ptr);
                    GetNativeWStringAndFree(nextTime_ptr);
                    return null;
                }

                // For example, a fileSize of 2048 allocates a 2048-byte array, which receives a
                // copy of the native buffer before it is freed.
                modifiedDocument = new byte[outArchiveZEPf.fileSize];
                Marshal.Copy(outArchiveZEPf.file, modifiedDocument, 0, (int)outArchiveZEPf.fileSize);

                error = VerifyZEPClientPInvoke.IVZC_FreeData(outArchiveZEPf);
                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("VerifyResultNative() - IVZC_FreeData() failed.", ex);
                    throw ex;
                }

                // Read as UTF-16 and freed with IVZC_FreeStringW; it may be null if the native
                // side gave no reason.
                string reason = GetNativeWStringAndFree(reason_ptr);

                // The integer is cast without a range check, so an undefined value is kept as a
                // numeric enum value.
                ZEPVerificationResult.VerificationStatus status = (ZEPVerificationResult.VerificationStatus)verifyStatus;
                DateTime? nextTime = null;

                // The next-verification time is read only for INCOMPLETE_VALIDATION.
                if (status == ZEPVerificationResult.VerificationStatus.INCOMPLETE_VALIDATION)
                {
                    string nextVerifyTimeString = GetNativeWStringAndFree(nextTime_ptr);
                    if (!String.IsNullOrEmpty(nextVerifyTimeString))
                        nextTime = XmlConvert.ToDateTime(nextVerifyTimeString, XmlDateTimeSerializationMode.Utc);
                }

                // The second argument is always null here, and the original protocol and CAdES
                // bytes are stored with the result.
                rVal = new ZEPVerificationResult(modifiedDocument, null, status, nextTime, reasonCode, reason, protocolXML, extSignCAdES);
            }
            finally
            {
                // Runs on every exit, including the early null returns and exceptions, and frees
                // only the buffers allocated above.
                if (signedDocument_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(signedDocument_ptr);
                if (protocolXML_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(protocolXML_ptr);
                if (extSignCAdES_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(extSignCAdES_ptr);
            }
            log.Info("VerifyResultNative() succeed");
            return rVal;
        }


        /// <summary>
        /// Zpracování výsledku verifikace bez úpravy ZEPF, pouze vrací upravený upgrade log.
        /// </summary>
        /// <returns></returns>
        public ZEPVerificationResult VerifyResultNativeWithoutUpdate(byte[] signedDocument, byte[] protocolXML, byte[] extSignCAdES)
        {
            log.Debug("VerifyResultNativeWithoutUpdate()");
            int error;
            // No buffer is made for signedDocument, because the native call here does not receive
            // the archive.
            IntPtr protocolXML_ptr = IntPtr.Zero;
            IntPtr extSignCAdES_ptr = IntPtr.Zero;
            ZEPVerificationResult rVal = null;

            try
            {

                VerifyZEPClientPInvoke.Data protocol = new VerifyZEPClientPInvoke.Data();
                protocol.fileSize = (uint)protocolXML.Length;

                VerifyZEPClientPInvoke.Data extSign = new VerifyZEPClientPInvoke.Data();
                extSign.fileSize = (uint)extSignCAdES.Length;


                protocolXML_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * protocolXML.Length);
                Marshal.Copy(protocolXML, 0, protocolXML_ptr, protocolXML.Length);
                protocol.file = protocolXML_ptr;
                extSignCAdES_ptr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * extSignCAdES.Length);
                Marshal.Copy(extSignCAdES, 0, extSignCAdES_ptr, extSignCAdES.Length);
                extSign.file = extSignCAdES_ptr;


                int verifyStatus = 0;
                int reasonCode = 0;
                IntPtr nextTime_ptr = IntPtr.Zero;
                IntPtr reason_ptr = IntPtr.Zero;


                // Only the protocol and the external CAdES signature are processed, so no modified
                // archive is produced.
                error = VerifyZEPClientPInvoke.IVZC_ProcessVerificationResultWithoutUpdate(
                                protocol,
                                extSign,
                                ref verifyStatus,
                                ref nextTime_ptr,
                                ref reason_ptr,
                                ref reasonCode
                                );


                if (error != 0)
                {
                    QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                    log.Error("VerifyResultNative() - IVZC_ProcessVerificationResult() failed.", ex);
                    throw ex;
                }

                log.Debug("VerifyResultNative() - processing result");

                // Same wide-string handling as in VerifyResultNative.
                string reason = GetNativeWStringAndFree(reason_ptr);

                ZEPVerificationResult.VerificationStatus status = (ZEPVerificationResult.VerificationStatus)verifyStatus;
                DateTime? nextTime = null;

                if (status == ZEPVerificationResult.VerificationStatus.INCOMPLETE_VALIDATION)
                {
                    string nextVerifyTimeString = GetNativeWStringAndFree(nextTime_ptr);
                    if (!String.IsNullOrEmpty(nextVerifyTimeString))
                        nextTime = XmlConvert.ToDateTime(nextVerifyTimeString, XmlDateTimeSerializationMode.Utc);
                }


                // The caller's signedDocument array is stored unchanged as the result document.
                rVal = new ZEPVerificationResult(signedDocument, null, status, nextTime, reasonCode, reason, protocolXML, extSignCAdES);

            }
            finally
            {
                // Frees the two input buffers on success and on failure.
                if (protocolXML_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(protocolXML_ptr);
                if (extSignCAdES_ptr != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(extSignCAdES_ptr);
            }
            log.Info("VerifyResultNative() succeed");
            return rVal;
        }


        /// <summary>
        /// [Helper metoda] Metoda pro získání tecov. log4net funkce vrácené jako IntPtr reference
        /// </summary>
        /// <returns></returns>
        private static IntPtr GetNativeLog4Net()
        {
            // Any exception is swallowed, such as a DllNotFoundException when
            // Log4netWrapperInit.dll cannot be loaded, and IntPtr.Zero is returned instead.
            try
            {
                log.Debug("VerifyZEPClientPInvoke.Log4netWrapperInit_InitializeLogging()");
                // Log_NoConfigure (0) is passed. The returned pointer is handed to
                // IVZC_InitializeLogging by the constructor.
                return VerifyZEPClientPInvoke.Log4netWrapperInit_InitializeLogging(VerifyZEPClientPInvoke.Log_NoConfigure);
            }
            catch
            {
                log.Error("VerifyZEPClientPInvoke.Log4netWrapperInit_InitializeLogging() - Failed");
                return IntPtr.Zero;
            }

        }


        /// <summary>
        /// [Helper metoda] Převede string reference na managed string a uvolní paměť staré reference. Nulový reference se přeloží na null string, žádná exception se nevrhá.
        /// </summary>
        /// <returns></returns>
        private static string GetNativeStringAndFree(IntPtr nativeString)
        {
            if (nativeString == IntPtr.Zero)
                return null;

            // Reads ANSI characters up to the terminating zero, and must do so before the native
            // memory is released.
            string managedString = Marshal.PtrToStringAnsi(nativeString);

            // If freeing fails, a QuameRaException is thrown even though the string was read. This
            // helper must only be used for strings the native side returns as ANSI.
            int error = VerifyZEPClientPInvoke.IVZC_FreeString(nativeString);
            if (error != 0)
            {
                QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                log.Error("GetNativeStringAndFree() - IVZC_FreeString() failed.", ex);
                throw ex;
            }

            return managedString;
        }


        /// <summary>
        /// [Helper metoda] Převede string reference na managed string a uvolní paměť staré reference. Nulový reference se přeloží na null string, žádná exception se nevrhá.
        /// </summary>
        /// <returns></returns>
        private static string GetNativeWStringAndFree(IntPtr nativeWString)
        {
            if (nativeWString == IntPtr.Zero)
                return null;

            // Reads UTF-16 up to the terminating zero. It must be paired with IVZC_FreeStringW and
            // not with IVZC_FreeString.
            string managedString = Marshal.PtrToStringUni(nativeWString);

            // A non-zero status throws QuameRaException, just as in GetNativeStringAndFree.
            int error = VerifyZEPClientPInvoke.IVZC_FreeStringW(nativeWString);
            if (error != 0)
            {
                QuameRaException ex = QuameRaException.FromTalnoZaErrorCode(error);
                log.Error("GetNativeWStringAndFree() - IVZC_FreeStringW() failed.", ex);
                throw ex;
            }

            return managedString;
        }


        /// <summary>
        /// Metoda vytvoří XML data struktury SignedDataModified
        /// </summary>
        /// <returns></returns>
        private string CreateXML_SignedDataModified(SignedDataModified[] array)
        {
            try
            {
                // Builds a SignedDataModified root with one ModifiedSignature element per array
                // entry, each holding FileName and ContentInfo.
                XmlDocument signedDataMod = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = signedDataMod.CreateXmlDeclaration("1.0", "UTF-8", null);
                // The document has no root yet, so root is null and InsertBefore appends the
                // declaration as the first node.
                XmlElement root = signedDataMod.DocumentElement;
                signedDataMod.InsertBefore(xmldecl, root);

                XmlElement signedDataModified = signedDataMod.CreateElement(string.Empty, "SignedDataModified", string.Empty);
                signedDataMod.AppendChild(signedDataModified);

                // An empty array still yields a non-empty document with only the root, so
                // VerifyResultNative does not treat it as a failure.
                for (int i = 0; i < array.Length; i++)
                {
                    XmlElement modifiedSignature = signedDataMod.CreateElement(string.Empty, "ModifiedSignature", string.Empty);
                    signedDataModified.AppendChild(modifiedSignature);

                    XmlElement fileName = signedDataMod.CreateElement(string.Empty, "FileName", string.Empty);
                    XmlText fileNameText = signedDataMod.CreateTextNode(array[i].fileName);
                    fileName.AppendChild(fileNameText);
                    modifiedSignature.AppendChild(fileName);

                    XmlElement contentInfo = signedDataMod.CreateElement(string.Empty, "ContentInfo", string.Empty);
                    // Base64 without line breaks; for example, the bytes 1, 2, 3 become "AQID".
                    XmlText contentInfoText = signedDataMod.CreateTextNode(Convert.ToBase64String(array[i].contentInfo, Base64FormattingOptions.None));
                    contentInfo.AppendChild(contentInfoText);
                    modifiedSignature.AppendChild(contentInfo);
                }

                // The whole document as a string, including the declaration; VerifyResultNative
                // passes it to native code as a UTF-16 string.
                return signedDataMod.OuterXml;

            }
            catch (Exception ex)
            {
                // Any failure is wrapped, for example the ArgumentNullException that
                // Convert.ToBase64String throws when contentInfo is null.
                log.Error("CreateXML_SignedDataModified FAILED: " + ex.Message);
                throw new QuameRaException("CreateXML_SignedDataModified Exception: ", ex);
            }
        }

        #endregion

    }
}
