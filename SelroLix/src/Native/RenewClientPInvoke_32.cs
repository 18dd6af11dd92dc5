/*
 * Declares the entry points of ValroRia.dll and of the logging helper DLL for use in a 32-bit
 * process. Each library function returns an int status, which the wrapper treats as success only
 * when it is 0, and hands back outputs through ref arguments. Handles and library-allocated
 * buffers cross the boundary as IntPtr, and string parameters are marshaled as UTF-16 where
 * CharSet.Unicode is set.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;


namespace SelroLix.Native
{
    /// <summary>
    /// P/Invoke wrapper class to access ValroRia.dll
    /// </summary>
    class RenewClientPInvoke_32
    {
        /// <summary>
        /// Shared library name used by every declaration except the logging helper.
        /// </summary>
        private const string DllName = "ValroRia.dll";

        /// <summary>
        /// Option values for initOptions in IRC_InitializeLibrary; the wrapper passes only
        /// IrcInitDefault.
        /// </summary>
        public const uint IrcInitDefault = 0x00000000;
        public const uint IrcInitMultithreaded = 0x00000001;


        /// <summary>
        /// Declared without a calling convention, so it uses the platform default, unlike the Cdecl
        /// imports below.
        /// </summary>
        [DllImport("Log4netWrapperInit.dll")]
        public static extern IntPtr Log4netWrapperInit_InitializeLogging();

        /// <summary>
        /// The version pointer is allocated by the library; the wrapper reads it as ANSI text and
        /// then frees it with IRC_FreeBuffer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetLibraryVersion(ref IntPtr version);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FreeBuffer(IntPtr buffer);

        /// <summary>
        /// The C# optional parameters let callers omit both arguments; a null storePath is
        /// marshaled as a null pointer.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_InitializeLibrary(uint initOptions = IrcInitDefault, string storePath = null);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FinalizeLibrary();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_InitializeLogging(IntPtr fn);
        /// <summary>
        /// Takes a pointer to the PKCS#12 bytes and their length, and returns the loaded data
        /// through cert, which the wrapper later frees with IRC_FreeBuffer.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_LoadCertificatePkcs12(IntPtr buffer, uint size, string password, ref IntPtr cert);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FreeCertificate(IntPtr cert);

        /// <summary>
        /// Opens a store from the handle produced by IRC_LoadCertificatePkcs12; the returned store
        /// handle is released with IRC_CloseCertificateStore.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_OpenCertificateStore(IntPtr cert, string password, ref IntPtr store);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_CloseCertificateStore(IntPtr store);
        /// <summary>
        /// Returns a library-allocated buffer and its byte count; the caller copies size bytes out
        /// and then frees the buffer with IRC_FreeBuffer.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificatePkcs12(IntPtr store, ref IntPtr buffer, ref uint size);

        /// <summary>
        /// alert is a single byte written by the library; the wrapper reads a nonzero value as an
        /// alert.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_CheckAndRenewCertificate(IntPtr store, ref byte alert);

        /// <summary>
        /// Each getter writes its value through the ref argument, and each setter takes the same
        /// type by value, with int for minute counts and uint for attempts and timeouts.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateMinutesToExpire(ref int minutes);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetCertificateMinutesToExpire(int minutes);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateMinMinutesToReceive(ref int minutes);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetCertificateMinMinutesToReceive(int minutes);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateMaxMinutesToReceive(ref int minutes);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetCertificateMaxMinutesToReceive(int minutes);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateMaxRenewAttempts(ref uint number);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetCertificateMaxRenewAttempts(uint number);

        /// <summary>
        /// URL getters return a raw pointer, so the caller must convert the native text itself.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateRenewUrl(ref IntPtr url);
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetCertificateRenewUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCertInfoUrl(ref IntPtr url);
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetGetCertInfoUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCert4CardUrl(ref IntPtr url);
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetGetCert4CardUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCertTimeout(ref uint millisecs);
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetGetCertTimeout(uint millisecs);

        /// <summary>
        /// The proxy address and credentials are passed as Unicode strings; the wrapper sends the
        /// user name before the password.
        /// </summary>
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetProxyAddress(string url);
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetProxyUserName(string username);
        [DllImport(DllName, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetProxyPassword(string pwd);
    }
}
