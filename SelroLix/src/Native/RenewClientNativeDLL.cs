/*
 * Wraps the native certificate renewal library behind a single lazily created instance, choosing
 * the 32-bit or 64-bit P/Invoke class on each call from the process bitness. Callers first fill
 * the static settings through SetProperties, and the first access to Instance then initializes the
 * library with StorePath, hooks up native logging when available, logs the version and applies any
 * proxy. CheckAndRenewCert and GetAuthCert each copy the stored PKCS#12 bytes into unmanaged
 * memory, load and open a store from them, work on that handle and release every native buffer in
 * a finally block. Status is reported through IRC_Error and IRC_Alert on the instance rather than
 * by exceptions.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.InteropServices;
using System.Collections.Concurrent;
using System.Diagnostics;

using log4net;

namespace SelroLix.Native
{
    /// <summary>
    /// Singleton wrapper class of ValroRia.dll. 
    /// It loads/initializes the library only the first time 
    /// </summary>
    sealed class RenewClientNativeDLL
    {
        /// <summary>
        /// Trims the value and ensures a trailing separator, so " C:\data " becomes "C:\data\" and
        /// "C:/data/" is kept as is; null stays null, and blank input trims to "" and gets no
        /// separator.
        /// </summary>
        public static string StorePath { get { return _storePath; } set { _storePath = value?.Trim(); if (!string.IsNullOrEmpty(_storePath) && !_storePath.EndsWith("\\") && !_storePath.EndsWith("/") ) { _storePath += @"\";  } } }
        /// <summary>
        /// Raw PKCS#12 bytes copied into unmanaged memory on every CheckAndRenewCert or GetAuthCert
        /// call; if it is null, or PasswordPkcs12 is empty, both methods stop early with IRC_Error
        /// set to 1.
        /// </summary>
        public static byte[] Pkcs12File { get; set; }
        public static string PasswordPkcs12 { get; set; }
        /// <summary>
        /// This and the following renewal limits and URLs are pushed to the library anew at each
        /// CheckAndRenewCert call, so changes made after initialization still take effect on the
        /// next check.
        /// </summary>
        public static int MinutesToExpire { get; set; }
        public static int MinMinutesToReceive { get; set; }
        public static int MaxMinutesToReceive { get; set; }
        public static uint MaxRenewAttempts { get; set; }
        public static string RenewUrl { get; set; }
        public static string InfoUrl { get; set; }
        public static string CardUrl { get; set; }
        /// <summary>
        /// Only SetProperties assigns the proxy values, and only when a proxy host is given;
        /// otherwise they keep whatever an earlier call stored.
        /// </summary>
        public static string ProxyAddress { get; private set; }
        public static string ProxyCred_Username { get; private set; }
        public static string ProxyCred_Password { get; private set; }

        /// <summary>
        /// Alert byte reported by the last CheckAndRenewCert; it is reset to 0 at the start of that
        /// method, and GetAuthCert leaves it untouched.
        /// </summary>
        public int IRC_Alert { get; set; }
        /// <summary>
        /// Last status code: 1 when the certificate or password is missing, otherwise the nonzero
        /// return of the native call that failed; SetProxy and the finalizer only ever write
        /// nonzero codes into it.
        /// </summary>
        public int IRC_Error { get; set; }

        /// <summary>
        /// Runs once, from Instance, and reads StorePath and ProxyAddress at that moment, so
        /// SetProperties must come before the first Instance access for those values to reach
        /// initialization.
        /// </summary>
        private RenewClientNativeDLL()
        {
            int rtn;
            // Every native call in this class uses this branch to pick the P/Invoke class that
            // matches the process bitness.
            if (Environment.Is64BitProcess)
            {
                rtn = RenewClientPInvoke_64.IRC_InitializeLibrary(RenewClientPInvoke_64.IrcInitDefault, StorePath);
            }
            else
            {
                rtn = RenewClientPInvoke_32.IRC_InitializeLibrary(RenewClientPInvoke_32.IrcInitDefault, StorePath);
            }

            // On failure the constructor returns early, skipping logging, version and proxy setup;
            // Instance still stores this object, so initialization is not retried and IRC_Error
            // keeps the code.
            if (rtn != 0)
            {
                log.Error("IRC_InitializeLibrary() failed. IRC_Error: " + rtn);
                IRC_Error = rtn;
                return;
            }
            else
            {
                log.Info("IRC_InitializeLibrary() succeed.");
            }

            // from the native Log4netWrapper helper dll
            IntPtr fn = GetNativeLog4Net();
            // A zero pointer means the logging helper DLL could not be used, so native logging is
            // simply not connected.
            if (fn != IntPtr.Zero)
            {
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_InitializeLogging(fn);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_InitializeLogging(fn);
                }


                if (rtn != 0)
                {
                    log.Error("IRC_InitializeLogging() failed. IRC_Error: " + rtn);
                }
                else
                {
                    log.Info("IRC_InitializeLogging() succeed. IRC_Error: " + rtn);
                }
            }


            string ver = GetLibVersion();
            if (!string.IsNullOrWhiteSpace(ver)) { log.Info("IRC_version: " + ver); }
            // The proxy is applied here only if it was configured before construction; SetProxy
            // can be called again later to push new values.
            if (!string.IsNullOrEmpty(ProxyAddress)) { this.SetProxy(); }
        }
        /// <summary>
        /// Calls IRC_FinalizeLibrary when the instance is finalized and records a nonzero result in
        /// IRC_Error.
        /// </summary>
        ~RenewClientNativeDLL()
        {
            int rtn;
            if (Environment.Is64BitProcess)
            {
                rtn = RenewClientPInvoke_64.IRC_FinalizeLibrary();
            }
            else
            {
                rtn = RenewClientPInvoke_32.IRC_FinalizeLibrary();
            }

            if (rtn != 0)
            {
                log.Error("IRC_FinalizeLibrary() failed. IRC_Error: " + rtn);
                IRC_Error = rtn;
            }
        }

        private static readonly ILog log = LogManager.GetLogger(typeof(RenewClientNativeDLL));
        private static object syncRoot = new object();
        /// <summary>
        /// Volatile so that a thread reading it outside the lock sees the fully constructed object.
        /// </summary>
        private static volatile RenewClientNativeDLL instance = null;
        private static string _storePath = null;

        /// <summary>
        /// Double-checked locking: the unlocked test avoids locking after creation, and the second
        /// test inside the lock stops two threads from both constructing.
        /// </summary>
        public static RenewClientNativeDLL Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new RenewClientNativeDLL();
                        }
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// Copies renewal settings into the static properties; proxy credentials and address are
        /// taken only when ProxyHost is non-empty.
        /// </summary>
        public static void SetProperties(RenewParameters renewParams, ConnectionParameters connParams)
        {
            StorePath = renewParams.StorePath;
            Pkcs12File = renewParams.Pkcs12File;
            PasswordPkcs12 = renewParams.PasswordPkcs12;
            MinutesToExpire = renewParams.MinutesToExpire;
            MinMinutesToReceive = renewParams.MinMinutesToReceive;
            MaxMinutesToReceive = renewParams.MaxMinutesToReceive;
            MaxRenewAttempts = renewParams.MaxRenewAttempts;
            RenewUrl = renewParams.RenewUrl;
            InfoUrl = renewParams.CertInfoUrl;
            CardUrl = renewParams.Cert4CardUrl;
            if (!string.IsNullOrEmpty(connParams.ProxyHost))
            {
                ProxyCred_Password = connParams.ProxyCredentials_Password;
                ProxyCred_Username = connParams.ProxyCredentials_Username;

                // UriBuilder adds the http scheme to a bare host, so a host with ProxyPort 8080
                // becomes an http URI string carrying port 8080; without a port the builder's
                // default is kept.
                UriBuilder uriB = new UriBuilder(connParams.ProxyHost);
                if (connParams.ProxyPort.HasValue) { uriB.Port = connParams.ProxyPort.Value; }
                ProxyAddress = uriB.ToString();
            }

        }


        /// <summary>
        /// Sends the address first, then the credentials; an address failure is logged and recorded
        /// but does not stop the credential step.
        /// </summary>
        public void SetProxy()
        {
            int rtn;
            if (Environment.Is64BitProcess)
            {
                rtn = RenewClientPInvoke_64.IRC_SetProxyAddress(ProxyAddress);
            }
            else
            {
                rtn = RenewClientPInvoke_32.IRC_SetProxyAddress(ProxyAddress);
            }
            if (rtn != 0)
            {
                log.Error("IRC_SetProxyAddress() failed. IRC_Error: " + rtn); IRC_Error = rtn;
            }

            // Credentials are sent only when both user name and password are non-empty, so a lone
            // user name is never passed on.
            if (!string.IsNullOrEmpty(ProxyCred_Username) && !string.IsNullOrEmpty(ProxyCred_Password))
            {
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetProxyUserName(ProxyCred_Username);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetProxyUserName(ProxyCred_Username);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetProxyUserName() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                }
                else
                {
                    // The password is sent only after the user name was accepted.
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_SetProxyPassword(ProxyCred_Password);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_SetProxyPassword(ProxyCred_Password);
                    }

                    if (rtn != 0)
                    {
                        log.Error("IRC_SetProxyPassword() failed. IRC_Error: " + rtn);
                        IRC_Error = rtn;
                    }
                }
            }
        }

        /// <summary>
        /// Get the version string of the native library
        /// </summary>
        public string GetLibVersion()
        {
            // The library allocates the version string and returns its pointer through the ref
            // argument.
            var buffer = IntPtr.Zero;
            int rtn;
            if (Environment.Is64BitProcess)
            {
                rtn = RenewClientPInvoke_64.IRC_GetLibraryVersion(ref buffer);
            }
            else
            {
                rtn = RenewClientPInvoke_32.IRC_GetLibraryVersion(ref buffer);
            }

            // Returns null on a nonzero status or a null pointer, and the constructor then skips
            // logging the version.
            if (rtn != 0)
            {
                log.Error("IRC_GetLibraryVersion() failed. IRC_Error: " + rtn);
                return null;
            }
            if (buffer == IntPtr.Zero) { return null; }
            // The text is copied into a managed string before the native buffer is freed, so the
            // returned value stays valid afterwards.
            var rtnString = Marshal.PtrToStringAnsi(buffer);

            if (Environment.Is64BitProcess)
            {
                rtn = RenewClientPInvoke_64.IRC_FreeBuffer(buffer);
            }
            else
            {
                rtn = RenewClientPInvoke_32.IRC_FreeBuffer(buffer);
            }

            // A failed free is only logged; the version string that was already copied is still
            // returned.
            if (rtn != 0)
            {
                log.Error("IRC_GetLibraryVersion() - FreeBuffer failed. IRC_Error: " + rtn);
            }

            return rtnString;
        }

        /// <returns>true if the certificate check and renewal raised no alert</returns>
        public bool CheckAndRenewCert()
        {
            // Both status values are cleared first so they reflect only this call.
            IRC_Error = 0;
            IRC_Alert = 0;
            if (Pkcs12File == null || string.IsNullOrEmpty(PasswordPkcs12))
            {
                log.Error("CheckAndRenewCert() failed. Pkcs12File or password is empty");
                IRC_Error = 1;
                return false;
            }

            var buffer_Cert = IntPtr.Zero;
            var buffer_Store = IntPtr.Zero;
            var buffer_New = IntPtr.Zero;
            byte alert = 0;
            int rtn;
            try
            {
                // The managed bytes are copied into COM task memory, which the finally block
                // releases with FreeCoTaskMem.
                buffer_Cert = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * Pkcs12File.Length);
                Marshal.Copy(Pkcs12File, 0, buffer_Cert, Pkcs12File.Length);
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_LoadCertificatePkcs12(buffer_Cert, (uint)Pkcs12File.Length, PasswordPkcs12, ref buffer_Store);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_LoadCertificatePkcs12(buffer_Cert, (uint)Pkcs12File.Length, PasswordPkcs12, ref buffer_Store);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_LoadCertificatePkcs12() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }
                // A success code with a null handle returns false while IRC_Error stays 0, so
                // callers cannot tell this case apart by the code.
                if (buffer_Store == IntPtr.Zero) { log.Error("IRC_LoadCertificatePkcs12() failed - buffer_Cert is NULL"); return false; }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_OpenCertificateStore(buffer_Store, PasswordPkcs12, ref buffer_New);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_OpenCertificateStore(buffer_Store, PasswordPkcs12, ref buffer_New);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_OpenCertificateStore() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }
                if (buffer_New == IntPtr.Zero) { log.Error("IRC_OpenCertificateStore() failed - buffer_Store is NULL"); return false; }

                // The setters take no store handle, so the limits and URLs are set on the library
                // as a whole before the check runs on the opened store.
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetCertificateMinutesToExpire(MinutesToExpire);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetCertificateMinutesToExpire(MinutesToExpire);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetCertificateMinutesToExpire() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetCertificateMinMinutesToReceive(MinMinutesToReceive);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetCertificateMinMinutesToReceive(MinMinutesToReceive);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetCertificateMinMinutesToReceive() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetCertificateMaxMinutesToReceive(MaxMinutesToReceive);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetCertificateMaxMinutesToReceive(MaxMinutesToReceive);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetCertificateMaxMinutesToReceive() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetCertificateMaxRenewAttempts(MaxRenewAttempts);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetCertificateMaxRenewAttempts(MaxRenewAttempts);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetCertificateMaxRenewAttempts() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetCertificateRenewUrl(RenewUrl);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetCertificateRenewUrl(RenewUrl);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetCertificateRenewUrl() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetGetCertInfoUrl(InfoUrl);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetGetCertInfoUrl(InfoUrl);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetGetCertInfoUrl() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_SetGetCert4CardUrl(CardUrl);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_SetGetCert4CardUrl(CardUrl);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_SetGetCert4CardUrl() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }

                // Performs the check on the opened store handle and writes any alert into the byte
                // passed by reference.
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_CheckAndRenewCertificate(buffer_New, ref alert);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_CheckAndRenewCertificate(buffer_New, ref alert);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_CheckAndRenewCertificate() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return false;
                }
                // True only when every native call returned 0 and the alert byte is 0; a nonzero
                // alert returns false while IRC_Error stays 0.
                IRC_Alert = alert;
                return IRC_Alert == 0;
            }
            finally
            {
                // Cleanup runs on every return path: the copied input is freed, the opened store
                // is closed, and the buffer from the load step is released with IRC_FreeBuffer, in
                // that order.
                if (buffer_Cert != IntPtr.Zero) { Marshal.FreeCoTaskMem(buffer_Cert); }

                if (buffer_New != IntPtr.Zero)
                {
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_CloseCertificateStore(buffer_New);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_CloseCertificateStore(buffer_New);
                    }

                    if (rtn != 0) { log.Error("IRC_CloseCertificateStore(buffer_Store) failed. IRC_Error: " + rtn); }
                }
                if (buffer_Store != IntPtr.Zero)
                {
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_FreeBuffer(buffer_Store);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_FreeBuffer(buffer_Store);
                    }
                    if (rtn != 0) { log.Error("IRC_FreeBuffer(buffer_Cert) failed. IRC_Error: " + rtn); }
                }
            }
        }

        public X509Certificate2 GetAuthCert()
        {
            // Uses the same load and open sequence as CheckAndRenewCert but applies no settings,
            // and only IRC_Error is reset.
            IRC_Error = 0;
            if (Pkcs12File == null || string.IsNullOrEmpty(PasswordPkcs12))
            {
                log.Error("CheckAndRenewCert() failed. Pkcs12File or password is empty");
                IRC_Error = 1;
                return null;
            }

            var buffer_Cert = IntPtr.Zero;
            var buffer_Store = IntPtr.Zero;
            var buffer_New = IntPtr.Zero;
            var buffer_LatestPkcs12 = IntPtr.Zero;
            uint dataSize = 0;
            int rtn;
            try
            {
                buffer_Cert = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(byte)) * Pkcs12File.Length);
                Marshal.Copy(Pkcs12File, 0, buffer_Cert, Pkcs12File.Length);

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_LoadCertificatePkcs12(buffer_Cert, (uint)Pkcs12File.Length, PasswordPkcs12, ref buffer_Store);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_LoadCertificatePkcs12(buffer_Cert, (uint)Pkcs12File.Length, PasswordPkcs12, ref buffer_Store);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_LoadCertificatePkcs12() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return null;
                }

                if (buffer_Store == IntPtr.Zero) { log.Error("IRC_LoadCertificatePkcs12() failed - buffer_Cert is NULL"); return null; }

                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_OpenCertificateStore(buffer_Store, PasswordPkcs12, ref buffer_New);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_OpenCertificateStore(buffer_Store, PasswordPkcs12, ref buffer_New);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_OpenCertificateStore() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return null;
                }
                if (buffer_New == IntPtr.Zero) { log.Error("IRC_OpenCertificateStore() failed - buffer_Store is NULL"); return null; }

                // The library returns a newly allocated PKCS#12 buffer and its length in bytes for
                // the opened store.
                if (Environment.Is64BitProcess)
                {
                    rtn = RenewClientPInvoke_64.IRC_GetCertificatePkcs12(buffer_New, ref buffer_LatestPkcs12, ref dataSize);
                }
                else
                {
                    rtn = RenewClientPInvoke_32.IRC_GetCertificatePkcs12(buffer_New, ref buffer_LatestPkcs12, ref dataSize);
                }

                if (rtn != 0)
                {
                    log.Error("IRC_GetCertificatePkcs12() failed. IRC_Error: " + rtn);
                    IRC_Error = rtn;
                    return null;
                }

                if (buffer_LatestPkcs12 == IntPtr.Zero) { log.Error("IRC_GetCertificatePkcs12() failed - buffer_LatestPkcs12 is NULL."); return null; }
                // dataSize from the native call sets the array length, so exactly that many bytes
                // are copied out of the native buffer.
                var managedArray = new byte[dataSize];
                Marshal.Copy(buffer_LatestPkcs12, managedArray, 0, managedArray.Length);
                if (managedArray == null) { log.Error("Marshal.Copy(buffer_LatestPkcs12, managedArray) failed."); return null; }
                // The certificate is built from the copied bytes with the same password that
                // opened the input; if the constructor throws, the exception propagates after the
                // finally block has released the native buffers.
                return new X509Certificate2(managedArray, PasswordPkcs12);
            }
            finally
            {
                // Besides the buffers freed in CheckAndRenewCert, this cleanup also releases the
                // returned PKCS#12 buffer through IRC_FreeBuffer.
                if (buffer_Cert != IntPtr.Zero) { Marshal.FreeCoTaskMem(buffer_Cert); }

                if (buffer_New != IntPtr.Zero)
                {
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_CloseCertificateStore(buffer_New);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_CloseCertificateStore(buffer_New);
                    }

                    if (rtn != 0)
                    {
                        log.Error("IRC_CloseCertificateStore(buffer_Store) failed. IRC_Error: " + rtn);
                    }
                }
                if (buffer_Store != IntPtr.Zero)
                {
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_FreeBuffer(buffer_Store);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_FreeBuffer(buffer_Store);
                    }

                    if (rtn != 0) { log.Error("IRC_FreeBuffer(buffer_Cert) failed. IRC_Error: " + rtn); }
                }
                if (buffer_LatestPkcs12 != IntPtr.Zero)
                {
                    if (Environment.Is64BitProcess)
                    {
                        rtn = RenewClientPInvoke_64.IRC_FreeBuffer(buffer_LatestPkcs12);
                    }
                    else
                    {
                        rtn = RenewClientPInvoke_32.IRC_FreeBuffer(buffer_LatestPkcs12);
                    }

                    if (rtn != 0) { log.Error("IRC_FreeBuffer(buffer_LatestPkcs12) failed. IRC_Error: " + rtn); }
                }
            }
        }

        /// <summary>
        /// Initialize log4net util within the native IRC library if the native dll exists. 
        /// </summary>
        private static IntPtr GetNativeLog4Net()
        {
            // Returns the pointer produced by the separate logging helper DLL, or IntPtr.Zero when
            // it cannot be obtained.
            var fn = IntPtr.Zero;
            try
            {
                log.Debug("RenewClientPInvoke.Log4netWrapperInit_InitializeLogging()");
                if (Environment.Is64BitProcess)
                {
                    fn = RenewClientPInvoke_64.Log4netWrapperInit_InitializeLogging();
                }
                else
                {
                    fn = RenewClientPInvoke_32.Log4netWrapperInit_InitializeLogging();
                }
            }
            catch 
            {
                // The catch takes any exception, such as a missing DLL or entry point, so
                // initialization goes on without native logging.
                log.Error("RenewClientPInvoke.Log4netWrapperInit_InitializeLogging() - Failed");
                return IntPtr.Zero; 
            }

            return fn;
        }


    }

}
