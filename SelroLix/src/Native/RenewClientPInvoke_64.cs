/*
 * Declares the native entry points of the 64-bit renew client library, plus one logging
 * initializer from a separate DLL. Certificate, store, buffer and string handles come back through
 * ref IntPtr parameters and stay opaque to managed code. Settings are read through ref integers
 * and written by value. The runtime locates and loads each DLL on the first call into it, so a
 * missing DLL or entry point raises an exception at that call rather than at startup.
 */
using System;
using System.Runtime.InteropServices;

namespace SelroLix.Native
{
    /// <summary>
    /// P/Invoke declarations for the 64-bit renew client library; every entry returns an int
    /// status, where zero is taken as success by callers and other values can be turned into
    /// exceptions through SelroLixError.
    /// </summary>
    class RenewClientPInvoke_64
    {
        /// <summary>
        /// The file name has no path, so the runtime's normal DLL search order decides which copy
        /// is loaded; every IRC_ entry shares it.
        /// </summary>
        private const string DllName = "DORTELORRenewClient_64.dll";

        /// <summary>
        /// Option flags for IRC_InitializeLibrary. Because they are distinct bit values, they can
        /// be combined with bitwise OR, and zero selects no options.
        /// </summary>
        public const uint IrcInitDefault = 0x00000000;
        public const uint IrcInitMultithreaded = 0x00000001;

        /// <summary>
        /// Uses the default calling convention and a different DLL from the rest. Its IntPtr result
        /// has the same type as the fn argument of IRC_InitializeLogging.
        /// </summary>
        [DllImport("Log4netWrapperInit.dll")]
        public static extern IntPtr Log4netWrapperInit_InitializeLogging();

        /// <summary>
        /// The native side writes a pointer into version. No string marshalling is declared, so the
        /// caller must read the text from that pointer itself.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetLibraryVersion(ref IntPtr version);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FreeBuffer(IntPtr buffer);


        /// <summary>
        /// The C# defaults make a parameterless call pass zero options and a null storePath, which
        /// marshals as a null pointer. The Unicode CharSet sends strings as UTF-16.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_InitializeLibrary(uint initOptions = IrcInitDefault, string storePath = null);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FinalizeLibrary();

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_InitializeLogging(IntPtr fn);

        /// <summary>
        /// Takes an unmanaged pointer and its length instead of a byte array, so the caller must
        /// place the data in unmanaged or pinned memory and keep it valid during the call.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_LoadCertificatePkcs12(IntPtr buffer, uint size, string password, ref IntPtr cert);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_FreeCertificate(IntPtr cert);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_OpenCertificateStore(IntPtr cert, string password, ref IntPtr store);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_CloseCertificateStore(IntPtr store);

        /// <summary>
        /// The native side writes both buffer and size, and the caller copies the data out using
        /// that pointer and size.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificatePkcs12(IntPtr store, ref IntPtr buffer, ref uint size);


        /// <summary>
        /// The alert byte is passed by reference, so the native side can set it as an output
        /// alongside the returned status.
        /// </summary>
        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_CheckAndRenewCertificate(IntPtr store, ref Byte alert);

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

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetCertificateRenewUrl(ref IntPtr url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetCertificateRenewUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCertInfoUrl(ref IntPtr url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetGetCertInfoUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCert4CardUrl(ref IntPtr url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetGetCert4CardUrl(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_GetGetCertTimeout(ref uint millisecs);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl)]
        public static extern int IRC_SetGetCertTimeout(uint millisecs);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetProxyAddress(string url);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetProxyUserName(string username);

        [DllImport(DllName, CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
        public static extern int IRC_SetProxyPassword(string pwd);
    }
}
