/*
 * Plain bag of certificate-renewal settings. ConfigFile.Load fills it with an object initializer
 * when auto-renew is enabled.
 */
namespace SelroLix
{
    /// <summary>
    /// RenewParameters model
    /// </summary>
    public class RenewParameters
    {
        /// <summary>
        /// Constructor for RenewParameters
        /// </summary>
        public RenewParameters() { }
        public bool AutoRenew { get; set; }
        public string StorePath { get; set; }
        public string PasswordPkcs12 { get; set; }
        public byte[] Pkcs12File { get; set; }
        public int MinutesToExpire { get; set; }
        public int MinMinutesToReceive { get; set; }
        public int MaxMinutesToReceive { get; set; }
        /// <summary>
        /// Unsigned, so a negative attempt count cannot be stored.
        /// </summary>
        public uint MaxRenewAttempts { get; set; }
        public string RenewUrl { get; set; }
        public string CertInfoUrl { get; set; }
        public string Cert4CardUrl { get; set; }
    }
}
