/*
 * Declares the P/Invoke entry points of the native signature library and the wrapper library for
 * log4net, with the structures they exchange. Buffers cross the boundary as a pointer and a
 * length. Strings come back as native pointers that must be released with the matching ANSI or
 * wide free function, and every call reports success as 0.
 */
using System;
using System.Runtime.InteropServices;

namespace TalnoZa.Native
{

    internal class VerifyZEPClientPInvoke
    {
        /// <summary>
        /// A pointer to a byte buffer and its length. As a class, it is passed to native code by
        /// reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class Data
        {
            public IntPtr file;
            public UInt32 fileSize;
        }

        /// <summary>
        /// Like Data, but with a file name that is marshalled as a UTF-16 string because CharSet is
        /// Unicode.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class XadesData
        {
            public string filename;
            public IntPtr file;
            public UInt32 fileSize;
        }

        const string DllName = "TalnoZa.dll";

        /// <summary>
        /// Flags for IVZC_InitializeLibrary; VerifyZEPClientNativeDLL uses only the default.
        /// </summary>
        public const uint IvzcInitDefault = 0x00;
        public const uint IvzcInitMultithreaded = 0x01;

        public const uint Log_NoConfigure = 0;
        public const uint Log_Configure = 1;



        /// <summary>
        /// No calling convention is given, so the platform default (Winapi) applies, unlike the
        /// Cdecl imports below.
        /// </summary>
        [DllImport("Log4netWrapperInit.dll")]
        public static extern IntPtr Log4netWrapperInit_InitializeLogging(uint configureLog);

        /// <summary>
        /// The paths are passed as UTF-16 strings and default to null when omitted.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_InitializeLibrary([MarshalAs(UnmanagedType.LPWStr)] string schemasPath = null, [MarshalAs(UnmanagedType.LPWStr)] string caCertPath = null, uint initOptions = IvzcInitDefault);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_Uninitialize();

        /// <summary>
        /// [In, Out] lets the native side update the fields of the structure it frees.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_FreeData([In, Out] Data data);

        /// <summary>
        /// Frees ANSI strings; IVZC_FreeStringW below frees UTF-16 strings. Each string returned by
        /// the library needs the matching one.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_FreeString(IntPtr data);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_FreeStringW(IntPtr data);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_CreateXadesZEPSignedDataSummary([In] XadesData xades, ref IntPtr signedDataSummary);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_CreateXadesZEPSignedDataSummaryWithDocsXml([In] XadesData xades, ref IntPtr signedDataSummary, ref IntPtr documentsXml);

        /// <summary>
        /// The signature MIME type is sent as an ANSI string, while the paths and modified
        /// signatures use UTF-16.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_ExtractZEPf(Data archiveZEPf, [MarshalAs(UnmanagedType.LPStr)] string mimeTypeSign, [In, Out] Data document, ref IntPtr mimeTypeDoc);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_ParseZEPf(Data archiveZEPf, [MarshalAs(UnmanagedType.LPStr)] string mimeTypeSign, ref IntPtr signedDataSummary, [In, Out] Data document, ref IntPtr mimeTypeDoc);

        /// <summary>
        /// modifiedSignatures may be null. modifiedZEPf receives the updated archive, which the
        /// caller must free with IVZC_FreeData.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_ProcessVerificationResult(Data archiveZEPf, Data protocolXML, Data extSignCAdES, [MarshalAs(UnmanagedType.LPWStr)] string modifiedSignatures, ref int verifyStatus, ref IntPtr nextVerifyTime, ref IntPtr reason, ref int reasonCode, [In, Out] Data modifiedZEPf);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_ProcessVerificationResultWithoutUpdate(Data protocolXML, Data extSignCAdES, ref int verifyStatus, ref IntPtr nextVerifyTime, ref IntPtr reason, ref int reasonCode);

        /// <summary>
        /// Takes the pointer returned by Log4netWrapperInit_InitializeLogging.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IVZC_InitializeLogging(IntPtr fn);

    }
}
