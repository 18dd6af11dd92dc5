using System;
using System.Runtime.InteropServices;

namespace SelroLix.Native
{
    /// <summary>
    /// Flags and structures shared by the 32-bit and 64-bit bindings of the native library. The
    /// structures are classes, so they are passed by reference and filled in place; the field
    /// order and types must match the native structs exactly.
    /// </summary>
    internal class SelroLixPInvoke
    {
        public static class IVC_Flags
        {
            public const uint IVC_NO_FLAGS = 0x00000000;
        }

        [StructLayout(LayoutKind.Sequential)]
        public class Data
        {
            public IntPtr file;
            public UInt32 fileSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class PadesData
        {
            public string filename;
            public IntPtr pdfFile;
            public UInt32 pdfFileSize;
        }

        /// <summary>
        /// signedData and signedDataSize are set only for a signature over external content.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class CadesData
        {
            public string filename;
            public IntPtr cadesFile;
            public UInt32 cadesFileSize;
            public IntPtr signedData;
            public UInt32 signedDataSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class XadesData
        {
            public string filename;
            public IntPtr xadesFile;
            public UInt32 xadesFileSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class AsicData
        {
            public string filename;
            public IntPtr asicFile;
            public UInt32 asicFileSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class SMIMEData
        {
            public string filename;
            public IntPtr smimeFile;
            public UInt32 smimeFileSize;
        }

        /// <summary>
        /// Three Base64 strings owned by the native library until IVC_FreeProcessedData.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ProcessedData
        {
            public IntPtr signedDataSummary;
            public IntPtr signedDataSummarySignature;
            public IntPtr scid;
        }

        /// <summary>
        /// documents points to documentSize consecutive DocumentFromAsic structs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class ProcessedDataWithDocument
        {
            public IntPtr signedDataSummary;
            public IntPtr signedDataSummarySignature;
            public IntPtr scid;
            public IntPtr documents;
            public UInt32 documentSize;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public class DocumentFromAsic
        {
            public string id;
            public string uri;
            public string refType;
            public string mimeType;
            public string encoding;
            [MarshalAs(UnmanagedType.Bool)]
            public bool isDecodedSuccessfully;
            public IntPtr content;
            public UInt32 contentLength;
            public Int32 signatureIndex;
        }
    }
}
