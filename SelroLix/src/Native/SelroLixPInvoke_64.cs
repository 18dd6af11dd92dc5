/*
 * Declares the same P/Invoke entry points as SelroLixPInvoke_32, bound to SelroLix_64.dll: library
 * start-up and shutdown, compatibility mode, processing of signed PAdES, CAdES, XAdES, ASiC and
 * S/MIME input into ProcessedData objects with matching release calls, verification-result
 * reading, logging set-up and string release. Any signature change must be made in both classes,
 * because they are declared separately with no shared definition. Structure layouts come from the
 * types nested in SelroLixPInvoke.
 */
using System;
using System.Runtime.InteropServices;

namespace SelroLix.Native
{
    internal class SelroLixPInvoke_64
    {
        /// <summary>
        /// Only the file name differs from the 32-bit binding; a process can load only a DLL built
        /// for its own bitness, and a mismatch fails with BadImageFormatException.
        /// </summary>
        const string DllName = "SelroLix_64.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeStr(IntPtr data);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeStrW(IntPtr data);

        /// <summary>
        /// CharSet.Unicode applies to this import alone, so both paths are marshaled as UTF-16
        /// strings while the other imports keep the default.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_InitializeLibrary(UInt32 initOptions = 0, string schemasPath = null, string caCertPath = null, UInt32 mode = 0);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_Uninitialize();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_SetCompatibilityMode(UInt32 mode);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_GetCompatibilityMode(ref UInt32 mode);

        /// <summary>
        /// Release counterpart for the object filled by the Process calls below; [In, Out] lets the
        /// native side update the passed object in place.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeProcessedData([In, Out]SelroLixPInvoke.ProcessedData data);
        
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessPades([In]SelroLixPInvoke.PadesData input, [In, Out] SelroLixPInvoke.ProcessedData output);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessCades([In]SelroLixPInvoke.CadesData input, [In, Out] SelroLixPInvoke.ProcessedData output);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessXades([In]SelroLixPInvoke.XadesData input, [In, Out] SelroLixPInvoke.ProcessedData output);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessAsic([In]SelroLixPInvoke.AsicData input, [In, Out] SelroLixPInvoke.ProcessedData output);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessSMIME([In]SelroLixPInvoke.SMIMEData input, [In, Out] SelroLixPInvoke.ProcessedData output);

        /// <summary>
        /// reason and nextVerifyTime are returned as IntPtr, so the marshaler neither converts nor
        /// frees them and the caller must read the native memory.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessVerificationResult([In] SelroLixPInvoke.Data protocolXML,
            [In] SelroLixPInvoke.Data extSignCades, ref Int32 verifyStatus, ref IntPtr nextVerifyTime,
            ref IntPtr reason, ref Int32 reasonCode);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessVerificationResultTL([In] SelroLixPInvoke.Data protocolXML,
            [In] SelroLixPInvoke.Data extSignCades, ref Int32 verifyStatus, ref Int32 verifySubStatus, ref IntPtr message);

        /// <summary>
        /// Default bool marshaling reads a 4-byte Win32 BOOL from the native return value.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IVC_InitializeLogging(IntPtr fn);

        /// <summary>
        /// No CallingConvention is set here; on x64 Windows there is a single native calling
        /// convention, so this has no effect at run time.
        /// </summary>
        [DllImport("Log4netWrapperInit.dll", EntryPoint = "Log4netWrapperInit_InitializeLogging")]
        public static extern IntPtr Log4netWrapperInit_InitializeLogging(uint configureLog);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessAsicGetDocuments([In]SelroLixPInvoke.AsicData input, [In, Out] SelroLixPInvoke.ProcessedDataWithDocument processedData);

        /// <summary>
        /// Releases the ProcessedDataWithDocument filled by IVC_ProcessAsicGetDocuments, the
        /// document-returning counterpart of IVC_FreeProcessedData.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeProcessedDataWithDocuments([In, Out] SelroLixPInvoke.ProcessedDataWithDocument processedData);
    }
}
