/*
 * Carries the settings for reaching the signature verification service: the server URI with an
 * optional port override, an optional proxy with its credentials, the authentication method, and a
 * client certificate, user name, password and client ID.
 */
using System.Security.Cryptography.X509Certificates;
using TalnoZa.Utils;

namespace TalnoZa
{
    /// <summary>
    /// Parametry připojení ke službě ověření podpisu.
    /// </summary>
    public class ConnectionParameters
    {
        public string ServerURI { get; set; }

        /// <summary>
        /// Null keeps the port of ServerURI.
        /// </summary>
        public int? ServerPort { get; set; }

        public string ProxyHost { get; set; }

        public int? ProxyPort { get; set; }

        public string ProxyCredentials_Username { get; set; }

        public string ProxyCredentials_Password { get; set; }

        public AuthenticationMethod AuthenticationMethod { get; set; }

        public X509Certificate2 ClientCertificate { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string ClientID { get; set; }

        public ConnectionParameters()
        {
            // Every new instance starts at None, so no method applies until the caller sets one.
            AuthenticationMethod = AuthenticationMethod.None;
        }
    }
}
