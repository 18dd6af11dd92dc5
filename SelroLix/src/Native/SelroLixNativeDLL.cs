using System;
using System.Runtime.InteropServices;
using System.Xml;
using log4net;
using SelroLix.Exceptions;

namespace SelroLix.Native
{
    /// <summary>
    /// Singleton class to provide access to SelroLixNativeDLL
    /// </summary>
    internal sealed class SelroLixNativeDLL
    {
        /// <summary>
        /// Singleton instance of SelroLixNativeDLL
        /// </summary>
        static volatile SelroLixNativeDLL instance;

        /// <summary>
        /// Object used to lock in singleton
        /// </summary>
        static object syncRoot = new object();

        /// <summary>
        /// Directory with XMLScheme schemas.
        /// </summary>
        static string xmlSchemasPath = null;

        /// <summary>
        /// Path to directory or file with certificates of CA services.
        /// </summary>
        static string caCertPath = null;

        /// <summary>
        /// Initializes the <see cref="SelroLixNativeDLL"/> class by using the path to the schemas and ca certificates.
        /// </summary>       
        /// <param name="schemasPath">Directory with XMLScheme schemas.</param>
        /// <param name="cACertPath">Path to directory or file with certificates of CA services.</param>
        /// <param name="compatibilityMode">Compatibility mode used BouncyCastle (it crypto library) or not</param>
        /// <exception cref="DORTELORVerifyException">
        /// SelroLix dependencies files are missing or invalid
        /// </exception>
        private SelroLixNativeDLL(string schemasPath, string caCertPath, UInt32 compatibilityMode = 0)
        {
            // The parameter shadows the static field, so only the value passed to the native call
            // changes. A null path reaches the native library as an empty string and never as a
            // null pointer.
            if (caCertPath == null)
            {
                caCertPath = "";
            }
            // The native library must be initialised before anything else, including the logging
            // bridge below. If this throws, the constructor fails, `instance` stays null, and the
            // next `Instance` access tries initialisation again.
            int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_InitializeLibrary(SelroLixPInvoke.IVC_Flags.IVC_NO_FLAGS, schemasPath, caCertPath, compatibilityMode) : SelroLixPInvoke_32.IVC_InitializeLibrary(SelroLixPInvoke.IVC_Flags.IVC_NO_FLAGS, schemasPath, caCertPath, compatibilityMode);
            if (res != 0)
            {
                DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                log.Error("IVC_InitializeLibrary() failed.", exception);

                throw exception;
            }
            // Logging is optional. A missing or failing bridge is logged here but does not abort
            // construction, so the library still works without native log output.
            IntPtr log4NetNativeWrapper = GetNativeLog4Net();
            if (log4NetNativeWrapper != IntPtr.Zero)
            {
                if (!(Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_InitializeLogging(log4NetNativeWrapper) :  SelroLixPInvoke_32.IVC_InitializeLogging(log4NetNativeWrapper)))
                {
                    log.Error("IVC_InitializeLogging() failed.");
                }
                else
                {
                    log.Info("IVC_InitializeLogging() succeed.");
                }
            }
        }

        /// <summary>
        /// Gets native log4net provider.
        /// </summary>
        private static IntPtr GetNativeLog4Net()
        {
            // Any exception from the bridge call, such as a missing entry point, is turned into
            // IntPtr.Zero. The caller then skips native logging instead of failing.
            IntPtr log4NetWrapper;
            try
            {
                log.Debug("SelroLixPInvoke.Log4netWrapperInit_InitializeLogging()");
                log4NetWrapper = (Environment.Is64BitProcess ? SelroLixPInvoke_64.Log4netWrapperInit_InitializeLogging(SelroLixPInvoke.IVC_Flags.IVC_NO_FLAGS) : SelroLixPInvoke_32.Log4netWrapperInit_InitializeLogging(SelroLixPInvoke.IVC_Flags.IVC_NO_FLAGS));
            }
            catch (Exception exc)
            {
                log.Error("SelroLixPInvoke.Log4netWrapperInit_InitializeLogging() - Failed - " + exc.Message);
                return IntPtr.Zero;
            }
            return log4NetWrapper;
        }

        /// <summary>
        /// Destroys the instance of <see cref="SelroLixNativeDLL"/> and relesed native resources.
        /// </summary>
        ~SelroLixNativeDLL()
        {           
            // Releases the native library when the singleton is collected. The static `instance`
            // field keeps the object reachable, so in practice this runs only when the process or
            // application domain is torn down.
            if (Environment.Is64BitProcess)
            {
                SelroLixPInvoke_64.IVC_Uninitialize();
            }
            else
            {
                SelroLixPInvoke_32.IVC_Uninitialize();
            }
        }

        /// <summary>
        /// Gets or sets the directory with XMLScheme schemas.
        /// Used when <see cref="Instance"/> is created, all  
        /// instances created with different directory (schemasPath) - will be ignored 
        /// and error may occur while processing data
        /// </summary>
        /// <value>
        /// The directory with XMLScheme schemas.
        /// </value>
        public static string SchemasPath
        {
            get
            {
                return xmlSchemasPath;
            }

            set
            {
                // The path is trimmed and gets a trailing separator so the native side can append
                // schema file names directly. For example " C:\schemas " becomes "C:\schemas\",
                // and "/opt/schemas/" is kept as is. Null stays null, and whitespace-only input
                // becomes "" and gets no separator. It is read only when `Instance` is first
                // created, so later changes have no effect.
                xmlSchemasPath = value?.Trim();
                if (!string.IsNullOrEmpty(xmlSchemasPath))
                {
                    if (!xmlSchemasPath.EndsWith("\\") && !xmlSchemasPath.EndsWith("/"))
                    {
                        xmlSchemasPath += "\\";
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the path to directory or file with certificates of CA services.
        /// Used when <see cref="Instance"/> is created, all  
        /// instances created with different directory (schemasPath) - will be ignored.
        /// </summary>
        /// <value>
        /// The path to directory or file with certificates of CA services.
        /// </value>
        public static string CACertPath
        {
            get
            {
                return caCertPath;
            }

            set
            {
                // The value is only trimmed, with no separator added, because it may name a single
                // file rather than a directory. Like `SchemasPath`, it is read only at first
                // `Instance` creation.
                caCertPath = value?.Trim();
            }
        }

        /// <summary>
        /// Gets or sets the init compatibility mode.
        /// </summary>
        /// <value>
        /// The init compatibility mode.
        /// </value>
        public static UInt32 InitCompatibilityMode { get; set; }

        /// <summary>
        /// Gets compatibility mode used BouncyCastle (it crypto library) or not
        /// </summary>
        /// <returns>Compatibility mode</returns>  
        /// <exception cref="DORTELORVerifyException">                  
        /// Internal error in dependencies.
        /// </exception>
        public UInt32 GetCompatibilityMode()
        {
            // The sentinel stays in place only if the native call fails to write the value. A
            // failure throws, so the sentinel is never returned.
            UInt32 bcMode = 0xFFFFFFFF;

            int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_GetCompatibilityMode(ref bcMode) : SelroLixPInvoke_32.IVC_GetCompatibilityMode(ref bcMode);            
            if (res != 0)
            {
                DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                log.Error("IVC_GetCompatibilityMode() failed.", exception);

                throw exception;
            }

            return bcMode;
        }

        /// <summary>
        /// Sets compatibility mode used BouncyCastle (it crypto library) or not
        /// </summary>
        /// <param name="bcMode">Compatibility mode</param>
        /// <exception cref="DORTELORVerifyException">                  
        /// Internal error in dependencies.
        /// </exception>
        public void SetCompatibilityMode(UInt32 bcMode)
        {
            int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_SetCompatibilityMode(bcMode) : SelroLixPInvoke_32.IVC_SetCompatibilityMode(bcMode);

            if (res != 0)
            {
                DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                log.Error("IVC_GetCompatibilityMode() failed.", exception);

                throw exception;
            }
        }


        private static readonly ILog log = LogManager.GetLogger(typeof(SelroLixNativeDLL));

        /// <summary>
        /// Gets singleton <see cref="SelroLixNativeDLL"/> instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        /// <exception cref="DORTELORVerifyException">
        /// SelroLix dependencies files are missing or invalid
        /// </exception>       
        public static SelroLixNativeDLL Instance
        {
            get
            {
                // Double-checked locking. The first check avoids taking the lock once the instance
                // exists. The second check stops two threads that both saw null from initialising
                // the native library twice. `volatile` makes sure a thread reading `instance` sees
                // a fully constructed object.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            // The static settings are captured only here. Set `SchemasPath`,
                            // `CACertPath` and `InitCompatibilityMode` before the first access.
                            instance = new SelroLixNativeDLL(SchemasPath, CACertPath, InitCompatibilityMode);
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Processes signed PDF document to get extended information about signers.
        /// </summary>
        /// <param name="signedDocument">The signed document with signature in 
        /// PAdES-ETSI-EN supported format.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessPades(byte[] signedDocument, string filename)
        {
            // The input is copied into unmanaged CoTask memory because the native side takes a raw
            // pointer and length. The managed array could move during a collection. A null
            // `signedDocument` throws while the struct is being initialised, before any
            // allocation, so the finally block has nothing to free.
            IntPtr allocatedMemory = IntPtr.Zero;
            try
            {
                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                SelroLixPInvoke.PadesData pad = new SelroLixPInvoke.PadesData
                {
                    filename = filename,
                    pdfFileSize = (uint)signedDocument.Length
                };

                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.pdfFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessPades(pad, pd) : SelroLixPInvoke_32.IVC_ProcessPades(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessPades() failed.", exception);

                    throw exception;
                }
                // данни които не сa се променили вече не са нужни

                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // All three strings must be copied into managed memory before
                // `IVC_FreeProcessedData` releases the native buffers they point to. Reading them
                // after the free would touch released memory.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);


                // If freeing the native result fails, the strings already copied are dropped and
                // the caller gets an exception instead of a result.
                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);

                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                   log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary,signedDataSummarySignature, scid);
            }
            finally
            {
                // This runs on success and on every throw after allocation, so the input copy is
                // released exactly once. The native result was released separately above.
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }

        /// <summary>
        /// Processes CADES-ETSI-EN 319 122 signature of an external document and the external document.
        /// </summary>
        /// <param name="signedDocument">The external document.</param>
        /// <param name="signedDocumentSignature">The signed external document with CADES-ETSI-EN 319 122 signature.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessCadesExternal(byte[] signedDocument, byte[] signedDocumentSignature, string filename)
        {
            // Two independent buffers are used. If the second allocation or copy throws, the
            // finally block still frees the first one, because each pointer is checked against
            // zero on its own.
            IntPtr allocatedMemoryForCadesFile = IntPtr.Zero;
            IntPtr allocatedMemoryForSignedData = IntPtr.Zero;
            try
            {
                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                SelroLixPInvoke.CadesData pad = new SelroLixPInvoke.CadesData
                {
                    filename = filename,
                    cadesFileSize = (uint)signedDocumentSignature.Length,
                    signedDataSize = (uint)signedDocument.Length
                };

                allocatedMemoryForSignedData = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemoryForSignedData, signedDocument.Length);
                pad.signedData = allocatedMemoryForSignedData;

                allocatedMemoryForCadesFile = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocumentSignature.Length);
                Marshal.Copy(signedDocumentSignature, 0, allocatedMemoryForCadesFile, signedDocumentSignature.Length);
                pad.cadesFile = allocatedMemoryForCadesFile;

                // Both the detached signature and the content it covers are passed in one struct,
                // each with its own pointer and size.
                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessCades(pad, pd) : SelroLixPInvoke_32.IVC_ProcessCades(pad, pd);

                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessCades() failed.", exception);

                    throw exception;
                }
                // данни които не сa се променили вече не са нужни

                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // Copied before `IVC_FreeProcessedData`, which invalidates these pointers.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);

                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);

                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary, signedDataSummarySignature, scid);

            }
            finally
            {
                // Each buffer is freed only if it was allocated, so a failure part-way through
                // setup never frees an unset pointer.
                if (allocatedMemoryForSignedData != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryForSignedData);
                }
                if (allocatedMemoryForCadesFile != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryForCadesFile);
                }
            }
        }

        /// <summary>
        /// Processes CADES-ETSI-EN 319 122 signature of an document and the document.
        /// </summary>
        /// <param name="signedDocument">The signed document with CADES-ETSI-EN 319 122 signature.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessCadesInternal(byte[] signedDocument, string filename)
        {
            IntPtr allocatedMemory = IntPtr.Zero;
            try
            {

                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                // Only the signature container is filled in. `signedData` and `signedDataSize`
                // stay at their defaults, and that is the difference between this call and the
                // external-content call to the same native function.
                SelroLixPInvoke.CadesData pad = new SelroLixPInvoke.CadesData
                {
                    filename = filename,
                    cadesFileSize = (uint)signedDocument.Length
                };

                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.cadesFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessCades(pad, pd) : SelroLixPInvoke_32.IVC_ProcessCades(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessCades() failed.", exception);

                    throw exception;
                }
                // данни които не сa се променили вече не са нужни

                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // Copied before the native result is freed.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);

                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary, signedDataSummarySignature, scid);
            }
            finally
            {
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }

        /// <summary>
        /// Processes S/MIME signed document to get extended information about signers.
        /// </summary>
        /// <param name="signedDocument">The signed S/MIME document.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessSMIME(byte[] signedDocument, string filename)
        {


            IntPtr allocatedMemory = IntPtr.Zero;
            try
            {

                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                SelroLixPInvoke.SMIMEData pad = new SelroLixPInvoke.SMIMEData
                {
                    filename = filename,
                    smimeFileSize = (uint)signedDocument.Length
                };

                // Same ownership pattern: managed code allocates and frees the input copy, and the
                // native side owns and frees `pd`.
                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.smimeFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessSMIME(pad, pd) : SelroLixPInvoke_32.IVC_ProcessSMIME(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessSMIME() failed.", exception);

                    throw exception;
                }
                // данни които не сa се променили вече не са нужни

                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // Copied before the native result is freed.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);


                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary, signedDataSummarySignature, scid);

            }
            finally
            {
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }


        /// <summary>
        /// Processes the passed XAdES document with XAdES-EPES signature by external or internal scheme.
        /// </summary>
        /// <param name="signedDocument">The xades file.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessXades(byte[] signedDocument, string filename)
        {
             IntPtr allocatedMemory = IntPtr.Zero;
            try
            {
                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                SelroLixPInvoke.XadesData pad = new SelroLixPInvoke.XadesData
                {
                    filename = filename,
                    xadesFileSize = (uint)signedDocument.Length
                };

                // The native side reads the XML from this buffer rather than from the path in
                // `filename`, which only tells it the input format.
                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.xadesFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessXades(pad, pd) : SelroLixPInvoke_32.IVC_ProcessXades(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessXades() failed.", exception);

                    throw exception;
                }
                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // Copied before the native result is freed.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);

                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary, signedDataSummarySignature, scid);

            }
            finally
            {
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }

        /// <summary>
        /// Processes the given ASiC-E signature document with ETSI TS 102 918 signature and may contain external or internal CADES-ETSI-EN 319122-1 signature.
        /// </summary>
        /// <param name="signedDocument">The document with ASiC signature.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocument ProcessAsic(byte[] signedDocument, string filename)
        {
            IntPtr allocatedMemory = IntPtr.Zero;
            try
            {
                SelroLixPInvoke.ProcessedData pd = new SelroLixPInvoke.ProcessedData();
                SelroLixPInvoke.AsicData pad = new SelroLixPInvoke.AsicData
                {
                    filename = filename,
                    asicFileSize = (uint)signedDocument.Length
                };

                // The whole container is passed as one buffer. The native side unpacks it.
                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.asicFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessAsic(pad, pd) : SelroLixPInvoke_32.IVC_ProcessAsic(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessAsic() failed.", exception);

                    throw exception;
                }
                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                // Copied before the native result is freed.
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);

                // данни които не сa се променили вече не са нужни
                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedData(pd) : SelroLixPInvoke_32.IVC_FreeProcessedData(pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocument(signedDataSummary, signedDataSummarySignature, scid);

            }
            finally
            {
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }

        /// <summary>
        /// Processes the given ASiC-E signature document with ETSI TS 102 918 signature and may contain external or internal CADES-ETSI-EN 319122-1 signature get the original documents from it.
        /// </summary>
        /// <param name="signedDocument">The signed document with ASiC signature.</param>
        /// <param name="filename">Fake filename to let native part determine 
        /// input format. Actual file may not exist, but should contain desired extension.</param>
        /// <returns>Extended information about the signers on success
        /// or exception on failure</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ParsedDocumetWithFilesFromAsic ProcessAsicWithDocuments(byte[] signedDocument, string filename)
        {
            IntPtr allocatedMemory = IntPtr.Zero;
            try
            {
                // This uses the result struct that also carries a pointer to an array of
                // `DocumentFromAsic` entries and their count. It must be released with
                // `IVC_FreeProcessedDataWithDocuments`, not the plain free function.
                SelroLixPInvoke.ProcessedDataWithDocument pd = new SelroLixPInvoke.ProcessedDataWithDocument();
                SelroLixPInvoke.AsicData pad = new SelroLixPInvoke.AsicData
                {
                    filename = filename,
                    asicFileSize = (uint)signedDocument.Length
                };

                allocatedMemory = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * signedDocument.Length);
                Marshal.Copy(signedDocument, 0, allocatedMemory, signedDocument.Length);
                pad.asicFile = allocatedMemory;

                int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessAsicGetDocuments(pad, pd) : SelroLixPInvoke_32.IVC_ProcessAsicGetDocuments(pad, pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessAsic() failed.", exception);

                    throw exception;
                }
                var signedDataSummary = Marshal.PtrToStringAnsi(pd.signedDataSummary);
                var signedDataSummarySignature = Marshal.PtrToStringAnsi(pd.signedDataSummarySignature);
                var scid = Marshal.PtrToStringAnsi(pd.scid);

                // The count of native entries. When it is zero the loop does not run and an empty
                // list is returned.
                var sizeForDocument = pd.documentSize;

                SelroLixPInvoke.DocumentFromAsic[] documents = new SelroLixPInvoke.DocumentFromAsic[sizeForDocument];
                var tempDocuments = new System.Collections.Generic.List<Document>();
                for (int i = 0; i < sizeForDocument; i++)
                {
                    // `PtrToStructure(IntPtr, object)` fills an existing object, so every array
                    // slot needs a fresh instance before it is read into.
                    documents[i] = new SelroLixPInvoke.DocumentFromAsic();
                    IntPtr tempPtr = IntPtr.Zero;

                    // The address of entry i is base + i × marshalled entry size. For example,
                    // with a 48-byte entry, entry 2 starts 96 bytes after `pd.documents`. 64-bit
                    // processes use `ToInt64`, because `ToInt32` throws when a pointer does not
                    // fit in 32 bits.
                    if (Environment.Is64BitProcess)
                    {
                        tempPtr = new System.IntPtr(pd.documents.ToInt64() + (i * Marshal.SizeOf(typeof(SelroLixPInvoke.DocumentFromAsic))));
                    }
                    else
                    {
                        tempPtr = new System.IntPtr(pd.documents.ToInt32() + (i * Marshal.SizeOf(typeof(SelroLixPInvoke.DocumentFromAsic))));
                    }

                    Marshal.PtrToStructure(tempPtr, documents[i]);
                    // An entry without content (a null pointer) is kept without its bytes.
                    if (documents[i].content != IntPtr.Zero)
                    {
                        // The content bytes are copied into a managed array here, while the native
                        // buffer is still alive. The length is narrowed to int for `Marshal.Copy`
                        // and for `Document`.
                        byte[] content = new byte[documents[i].contentLength];

                        Marshal.Copy(documents[i].content, content, 0, (int)documents[i].contentLength);
                        tempDocuments.Add(new Document(documents[i].id, documents[i].uri, documents[i].refType, documents[i].mimeType, documents[i].encoding, documents[i].isDecodedSuccessfully, content, (int)documents[i].contentLength, documents[i].signatureIndex));
                    }
                    else
                    {
                        tempDocuments.Add(new Document(documents[i].id, documents[i].uri, documents[i].refType, documents[i].mimeType, documents[i].encoding, documents[i].isDecodedSuccessfully, null, (int)documents[i].contentLength, documents[i].signatureIndex));

                    }
                }
                // данни които не сa се променили вече не са нужни
                res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeProcessedDataWithDocuments(pd) : SelroLixPInvoke_32.IVC_FreeProcessedDataWithDocuments(pd);
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_FreeProcessedData() failed.", exception);

                    throw exception;
                }
                return new ParsedDocumetWithFilesFromAsic(signedDataSummary, signedDataSummarySignature, scid, tempDocuments);
            }
            finally
            {
                if (allocatedMemory != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemory);
                }
            }
        }

        /// <summary>
        /// Processes <see cref="ProcessedVerificationReport"/>.
        /// </summary>
        /// <param name="protocolXml">The protocol XML.</param>
        /// <param name="extSignature">The ext signature.</param>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ProcessedVerificationReport ProcessVerificationResult(byte[] protocolXml, byte[] extSignature)
        {
            IntPtr allocatedMemoryProtocolXML = IntPtr.Zero;
            IntPtr allocatedMemoryExtSignature = IntPtr.Zero;
            try
            {
                // Both inputs are copied into unmanaged memory and released in the finally block.
                // The native call only reads them during the call.
                SelroLixPInvoke.Data protocol = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)protocolXml.Length
                };

                allocatedMemoryProtocolXML = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * protocolXml.Length);
                Marshal.Copy(protocolXml, 0, allocatedMemoryProtocolXML, protocolXml.Length);
                protocol.file = allocatedMemoryProtocolXML;

                SelroLixPInvoke.Data extSig = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)extSignature.Length
                };

                allocatedMemoryExtSignature = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * extSignature.Length);
                Marshal.Copy(extSignature, 0, allocatedMemoryExtSignature, extSignature.Length);
                extSig.file = allocatedMemoryExtSignature;

                // The native side fills the results through these by-ref values. The two strings
                // are native allocations that must be returned through `IVC_FreeStrW`.
                int overallResult = 0; 
                int detailedInfo = 0; 
                IntPtr resultDateTime = IntPtr.Zero;
                IntPtr resultInfoMessage = IntPtr.Zero;               

                int res = (Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessVerificationResult(protocol, extSig, ref overallResult, ref resultDateTime, ref resultInfoMessage, ref detailedInfo) : SelroLixPInvoke_32.IVC_ProcessVerificationResult(protocol, extSig, ref overallResult, ref resultDateTime, ref resultInfoMessage, ref detailedInfo));
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessVerificationResult() failed.", exception);

                    throw exception;
                }
                // The message is converted to a managed string and its native buffer freed in one
                // step. A null pointer gives a null message.
                var resultInfoString = GetNativeWStringAndFree(resultInfoMessage);

                DateTime? dateTimeResult = null;
                // The date is read only for this status. It is parsed as an XML Schema dateTime
                // and normalised to UTC. A null or empty string leaves the date null.
                if (overallResult == (int)ProcessedVerificationReport.VerificationStatus.INCOMPLETE_VALIDATION)
                {
                    var dateTimeString = GetNativeWStringAndFree(resultDateTime);
                    if (!string.IsNullOrEmpty(dateTimeString))
                    {
                        dateTimeResult = XmlConvert.ToDateTime(dateTimeString, XmlDateTimeSerializationMode.Utc);
                    }
                }
                
                // The cast does not check the value, so a status number not defined in the enum is
                // passed through unchanged.
                ProcessedVerificationReport result = new ProcessedVerificationReport((ProcessedVerificationReport.VerificationStatus)overallResult, detailedInfo,  resultInfoString, dateTimeResult, protocolXml, extSignature);

                log.Info("ProcessVerificationResult() succeed");
                return result;
            }
            finally
            {

                if (allocatedMemoryProtocolXML != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryProtocolXML);
                }
                if (allocatedMemoryExtSignature != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryExtSignature);
                }
            }

        }

        /// <summary>
        /// Processes <see cref="ProcessedVerificationReportTL"/>.
        /// </summary>
        /// <param name="protocolXml">The protocol XML.</param>
        /// <param name="extSignature">The ext signature.</param>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ProcessedVerificationReportTL ProcessVerificationResultTL(byte[] protocolXml, byte[] extSignature)
        {

            IntPtr allocatedMemoryProtocolXML = IntPtr.Zero;
            IntPtr allocatedMemoryExtSignature = IntPtr.Zero;
            try
            {


                SelroLixPInvoke.Data protocol = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)protocolXml.Length
                };

                allocatedMemoryProtocolXML = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * protocolXml.Length);
                Marshal.Copy(protocolXml, 0, allocatedMemoryProtocolXML, protocolXml.Length);
                protocol.file = allocatedMemoryProtocolXML;

                SelroLixPInvoke.Data extSig = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)extSignature.Length
                };

                allocatedMemoryExtSignature = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * extSignature.Length);
                Marshal.Copy(extSignature, 0, allocatedMemoryExtSignature, extSignature.Length);
                extSig.file = allocatedMemoryExtSignature;

                int overallResult = 0;
                int detailedInfo = 0;
                IntPtr resultInfoMessage = IntPtr.Zero;

                // Unlike `IVC_ProcessVerificationResult`, this variant returns no date, only the
                // two codes and a message.
                int res = (Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessVerificationResultTL(protocol, extSig, ref overallResult, ref detailedInfo, ref resultInfoMessage) : SelroLixPInvoke_32.IVC_ProcessVerificationResultTL(protocol, extSig, ref overallResult, ref detailedInfo, ref resultInfoMessage));
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessVerificationResultTL() failed.", exception);

                    throw exception;
                }

                // Both codes are cast without checking, so values not defined in the enums pass
                // through as raw numbers.
                ProcessedVerificationReportTL.VerificationIndication verificationIndicationResult = (ProcessedVerificationReportTL.VerificationIndication)overallResult;
                ProcessedVerificationReportTL.VerificationSubIndication verificationSubIndicationInfo = (ProcessedVerificationReportTL.VerificationSubIndication)detailedInfo;
                // The message is not used by the TL report. It is still converted and freed here
                // so the native allocation is released.
                GetNativeWStringAndFree(resultInfoMessage);

                ProcessedVerificationReportTL result = new ProcessedVerificationReportTL(verificationIndicationResult, verificationSubIndicationInfo, protocolXml, extSignature);

                log.Info("ProcessVerificationResultTL() succeed");
                return result;
            }
            finally
            {

                if (allocatedMemoryProtocolXML != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryProtocolXML);
                }
                if (allocatedMemoryExtSignature != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryExtSignature);
                }
            }
        }


        /// <summary>
        /// Processes <see cref="ProcessedVerificationReportTLWithDocument"/>.
        /// </summary>
        /// <param name="protocolXml">The protocol XML.</param>
        /// <param name="extSignature">The ext signature.</param>
        /// <param name="documentsFromAsic">The documents taken from the ASiC container.</param>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        public ProcessedVerificationReportTLWithDocument ProcessVerificationResultTLWithDocument(byte[] protocolXml, byte[] extSignature, System.Collections.Generic.List<Document> documentsFromAsic)
        {

            IntPtr allocatedMemoryProtocolXML = IntPtr.Zero;
            IntPtr allocatedMemoryExtSignature = IntPtr.Zero;
            try
            {


                SelroLixPInvoke.Data protocol = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)protocolXml.Length
                };

                allocatedMemoryProtocolXML = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * protocolXml.Length);
                Marshal.Copy(protocolXml, 0, allocatedMemoryProtocolXML, protocolXml.Length);
                protocol.file = allocatedMemoryProtocolXML;

                SelroLixPInvoke.Data extSig = new SelroLixPInvoke.Data
                {
                    fileSize = (uint)extSignature.Length
                };

                allocatedMemoryExtSignature = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * extSignature.Length);
                Marshal.Copy(extSignature, 0, allocatedMemoryExtSignature, extSignature.Length);
                extSig.file = allocatedMemoryExtSignature;

                int overallResult = 0;
                int detailedInfo = 0;
                IntPtr resultInfoMessage = IntPtr.Zero;

                // The same native call as in `ProcessVerificationResultTL`. The only difference is
                // that the caller's documents are attached to the report.
                int res = (Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_ProcessVerificationResultTL(protocol, extSig, ref overallResult, ref detailedInfo, ref resultInfoMessage) : SelroLixPInvoke_32.IVC_ProcessVerificationResultTL(protocol, extSig, ref overallResult, ref detailedInfo, ref resultInfoMessage));
                if (res != 0)
                {
                    DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                    log.Error("IVC_ProcessVerificationResultTL() failed.", exception);

                    throw exception;
                }

                ProcessedVerificationReportTLWithDocument.VerificationIndication verificationIndicationResult = (ProcessedVerificationReportTLWithDocument.VerificationIndication)overallResult;
                ProcessedVerificationReportTLWithDocument.VerificationSubIndication verificationSubIndicationInfo = (ProcessedVerificationReportTLWithDocument.VerificationSubIndication)detailedInfo;
                // Called only to release the native message. Its text is discarded.
                GetNativeWStringAndFree(resultInfoMessage);

                // `documentsFromAsic` is stored as passed, for example the list returned by
                // `ProcessAsicWithDocuments`.
                ProcessedVerificationReportTLWithDocument result = new ProcessedVerificationReportTLWithDocument(verificationIndicationResult, verificationSubIndicationInfo, protocolXml, extSignature, documentsFromAsic);

                log.Info("ProcessVerificationResultTL() succeed");
                return result;
            }
            finally
            {

                if (allocatedMemoryProtocolXML != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryProtocolXML);
                }
                if (allocatedMemoryExtSignature != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(allocatedMemoryExtSignature);
                }
            }
        }

        /// <summary>
        /// Gets the native wrapper string and free it.
        /// </summary>
        /// <param name="nativeString">The native string.</param>
        /// <returns>Managed C# string</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        private static string GetNativeStringAndFree(IntPtr nativeString)
        {
            // A null native pointer means no string. Null is returned without calling the free
            // function.
            if (nativeString == IntPtr.Zero)
            {
                return null;
            }
            // The ANSI text is copied before `IVC_FreeStr` releases the buffer. The order cannot
            // be swapped.
            string result = Marshal.PtrToStringAnsi(nativeString);
            int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeStr(nativeString) : SelroLixPInvoke_32.IVC_FreeStr(nativeString);
            if (res != 0)
            {
                DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                log.Error("GetNativeStringAndFree() - IVC_FreeStr() failed.", exception);

                throw exception;
            }
            return result;
        }




        /// <summary>
        /// Gets the native wide carachters wrapper string and free it.
        /// </summary>
        /// <param name="nativeWString">The native wstring.</param>
        /// <returns>Managed C# string</returns>
        /// <exception cref="DORTELORVerifyException">
        /// Exception that is raised from this method when verification error occurs
        /// </exception>
        private static string GetNativeWStringAndFree(IntPtr nativeWString)
        {
            // A null native pointer maps to a null string, and `IVC_FreeStrW` is not called.
            if (nativeWString == IntPtr.Zero)
            {
                return null;
            }
            // The text is decoded as UTF-16 and copied before the buffer is released. Wide strings
            // must go through `IVC_FreeStrW`, not `IVC_FreeStr`.
            string result = Marshal.PtrToStringUni(nativeWString);
            int res = Environment.Is64BitProcess ? SelroLixPInvoke_64.IVC_FreeStrW(nativeWString) : SelroLixPInvoke_32.IVC_FreeStrW(nativeWString);
            if (res != 0)
            {
                DORTELORVerifyException exception = DORTELORVerifyException.FromSelroLixErrorCode(res);

                log.Error("GetNativeWStringAndFree() - IVC_FreeStrW() failed.", exception);

                throw exception;
            }
            return result;
        }
    }
}
