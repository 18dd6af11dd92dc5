/*
 * Declares P/Invoke entry points into the native SelroLix.dll for library start-up and shutdown,
 * compatibility-mode get and set, turning PAdES, CAdES, XAdES, ASiC and S/MIME input into
 * ProcessedData results with matching release calls, reading verification results, logging set-up
 * and string release. The signatures match SelroLixPInvoke_64 one for one and bind to a different
 * DLL name. Data layouts come from the types nested in SelroLixPInvoke.
 */
using System;
using System.Runtime.InteropServices;

namespace SelroLix.Native
{
    internal class SelroLixPInvoke_32
    {
        /// <summary>
        /// The loader resolves this name on the first call into an import, not when the class
        /// loads, so a missing DLL shows up as DllNotFoundException on that call.
        /// </summary>
        const string DllName = "SelroLix.dll";

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeStr(IntPtr data);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeStrW(IntPtr data);

        /// <summary>
        /// Only this import sets CharSet.Unicode, so schemasPath and caCertPath are passed as
        /// UTF-16 strings; the optional defaults pass zero flags and null pointers.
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
        /// Every Process call fills a ProcessedData through [In, Out], which copies natively
        /// written fields back into the managed object; this call takes that same object back to
        /// release it.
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
        /// nextVerifyTime and reason come back as raw IntPtr, so no string conversion happens here
        /// and the caller must read them from native memory.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessVerificationResult([In] SelroLixPInvoke.Data protocolXML,
            [In] SelroLixPInvoke.Data extSignCades, ref Int32 verifyStatus, ref IntPtr nextVerifyTime,
            ref IntPtr reason, ref Int32 reasonCode);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessVerificationResultTL([In] SelroLixPInvoke.Data protocolXML,
            [In] SelroLixPInvoke.Data extSignCades, ref Int32 verifyStatus, ref Int32 verifySubStatus, ref IntPtr message);

        /// <summary>
        /// Under default marshaling the bool result is read as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool IVC_InitializeLogging(IntPtr fn);

        /// <summary>
        /// No CallingConvention is given, so this import uses the platform default rather than
        /// Cdecl; EntryPoint names the export directly.
        /// </summary>
        [DllImport("Log4netWrapperInit.dll", EntryPoint= "Log4netWrapperInit_InitializeLogging")]
        public static extern IntPtr Log4netWrapperInit_InitializeLogging(uint configureLog);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_ProcessAsicGetDocuments([In]SelroLixPInvoke.AsicData input, [In, Out] SelroLixPInvoke.ProcessedDataWithDocument processedData);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 IVC_FreeProcessedDataWithDocuments([In, Out] SelroLixPInvoke.ProcessedDataWithDocument processedData);
    }
}
