/*
 * Reads a client XML configuration file into a ConfigFile object. The properties cover the service
 * address, an optional proxy, the authentication method with its credentials, and optional renewal
 * settings. Load parses the file once with XElement, reads the children of the root element by
 * exact name, and checks the required parts in file order. The first missing or invalid required
 * value stops loading with a DORTELORVerifyException that carries NetErrors.invalidConfigFile.
 */
using System;
using System.Xml.Linq;

using SelroLix.Exceptions;


namespace SelroLix.Utilities
{
    /// <summary>
    /// Model class of ConfigFile
    /// </summary>
    public class ConfigFile
    {
        /// <summary>
        /// URL
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// Port
        /// </summary>
        public int? Port { get; set; }

        /// <summary>
        /// ProxyHost
        /// </summary>
        public string ProxyHost { get; set; }

        /// <summary>
        /// ProxyPort
        /// </summary>
        public int? ProxyPort { get; set; }

        /// <summary>
        /// ProxyCredentials_Username
        /// </summary>
        public string ProxyCredentials_Username { get; set; }

        /// <summary>
        /// ProxyCredentials_Password
        /// </summary>
        public string ProxyCredentials_Password { get; set; }

        /// <summary>
        /// CertificateFile
        /// </summary>
        public string CertificateFile { get; set; }

        /// <summary>
        /// UserName
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Authentication
        /// </summary>
        public AuthenticationMethod AuthenticationMethod
        {
            get { return _authenticationMethod; }
            set { _authenticationMethod = value; }
        }
        /// <summary>
        /// An explicit backing field is needed because Load passes it as the out argument of
        /// Enum.TryParse, and a property cannot be passed that way.
        /// </summary>
        private AuthenticationMethod _authenticationMethod;

        /// <summary>
        /// ClientID
        /// </summary>
        public string ClientID { get; set; }

        /// <summary>
        /// XmlSchemasPath
        /// </summary>
        public string XmlSchemasPath { get; set; }

        /// <summary>
        /// CaCertPath
        /// </summary>
        public string CaCertPath { get; set; }

        /// <summary>
        /// CompatibilityMode
        /// </summary>
        public uint? CompatibilityMode { get; set; }

        /// <summary>
        /// RenewSetting
        /// </summary>
        public RenewParameters RenewSetting { get; set; }

        /// <summary>
        /// Reads ConfigFile
        /// </summary>
        /// <param name="filename"></param>
        /// <exception cref="SelroLix.Exceptions.DORTELORVerifyException"></exception>
        public static ConfigFile Load(string filename)
        {
            // All validation failures are raised as DORTELORVerifyException with code 105; XML parsing
            // errors from XElement.Load are not wrapped.
            ConfigFile retvalue = new ConfigFile();

            // The root element's own name is never checked. Only its direct children are looked
            // up, and element names are case-sensitive.
            XElement config = XElement.Load(filename);

            // An explicit string cast of a missing element gives null, so these three values may
            // be null. Note the file names "XMLSchemasPath" and "CACertPath" differ in case from
            // the properties.
            retvalue.ClientID = (string)config.Element("ClientID");
            retvalue.XmlSchemasPath = (string)config.Element("XMLSchemasPath");
            retvalue.CaCertPath = (string)config.Element("CACertPath");
            // The nullable cast gives null when the element is missing. Non-numeric text throws
            // FormatException, which is not turned into a configuration error.
            retvalue.CompatibilityMode = (uint?)config.Element("CompatibilityMode");

            // Parse Service Section
            XElement service = config.Element("Service");
            if (service == null)
            {
                throw DORTELORVerifyException.FromNet("Konfigurační soubor neobsahuje element Service.", (int)NetErrors.invalidConfigFile, null);
            }

            retvalue.URL = (string)service.Element("URL");
            // Port is optional and becomes null when absent. URL is required, and an empty element
            // counts as missing.
            retvalue.Port = (int?)service.Element("Port");

            if (string.IsNullOrEmpty(retvalue.URL))
            {
                throw DORTELORVerifyException.FromNet("Element Service/URL nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
            }

            // Parse Proxy Section
            XElement proxy = config.Element("Proxy");
            // The whole Proxy section is optional. If it is present, Host becomes mandatory and
            // Port stays optional.
            if (proxy != null)
            {
                retvalue.ProxyHost = (string)proxy.Element("Host");
                retvalue.ProxyPort = (int?)proxy.Element("Port");

                if (string.IsNullOrEmpty(retvalue.ProxyHost))
                {
                    throw DORTELORVerifyException.FromNet("Element Proxy/Host nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
                }

                string credentialsUsername = (string)proxy.Element("Credentials_Username");
                string credentialsPasswd = (string)proxy.Element("Credentials_Password");

                // Credentials are stored only when both are non-empty. If only one is given, both
                // properties stay null with no error.
                if (!string.IsNullOrEmpty(credentialsPasswd) && !string.IsNullOrEmpty(credentialsUsername))
                {
                    retvalue.ProxyCredentials_Password = credentialsPasswd;
                    retvalue.ProxyCredentials_Username = credentialsUsername;
                }
            }

            // Parse Authentication Section
            XElement auth = config.Element("Authentication");
            if (auth == null)
            {
                throw DORTELORVerifyException.FromNet("Konfigurační soubor neobsahuje element Authentication.", (int)NetErrors.invalidConfigFile, null);
            }

            // A missing element casts to null, and TryParse then fails. Parsing is case-sensitive.
            // A numeric text such as "7" parses even if no member has that value.
            if (!Enum.TryParse<AuthenticationMethod>((string)auth.Element("AuthenticationMethod"), out retvalue._authenticationMethod))
            {
                throw DORTELORVerifyException.FromNet("Element Authentication/AuthenticationMethod nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
            }

            // Parse CertificateAuthentication Subsection
            if (retvalue.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                XElement certAuth = auth.Element("CertificateAuthentication");
                if (certAuth == null)
                {
                    throw DORTELORVerifyException.FromNet("Konfigurační soubor neobsahuje element Authentication/CertificateAuthentication.", (int)NetErrors.invalidConfigFile, null);
                }

                retvalue.CertificateFile = (string)certAuth.Element("Certificate");

                if (string.IsNullOrEmpty(retvalue.CertificateFile))
                {
                    throw DORTELORVerifyException.FromNet("Element Authentication/CertificateAuthentication/Certificate nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
                }

                // For certificate authentication the password is optional and may stay null. The
                // same Password property is also used by basic authentication.
                retvalue.Password = (string)certAuth.Element("Password");
            }

            // Parse BasicAuth Subsection
            if (retvalue.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                XElement basicAuth = auth.Element("BasicAuthentication");
                if (basicAuth == null)
                {
                    throw DORTELORVerifyException.FromNet("Konfigurační soubor neobsahuje element Authentication/BasicAuthentication.", (int)NetErrors.invalidConfigFile, null);
                }

                retvalue.UserName = (string)basicAuth.Element("UserName");
                if (string.IsNullOrEmpty(retvalue.UserName))
                {
                    throw DORTELORVerifyException.FromNet("Element Authentication/BasicAuthentication/UserName nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
                }

                // For basic authentication, both UserName and Password must be non-empty.
                retvalue.Password = (string)basicAuth.Element("Password");
                if (string.IsNullOrEmpty(retvalue.Password))
                {
                    throw DORTELORVerifyException.FromNet("Element Authentication/BasicAuthentication/Password nebyl nalezen nebo obsahuje neplatnou hodnotu.", (int)NetErrors.invalidConfigFile, null);
                }
            }
            // Parse RenewClient Section
            XElement renewClient = config.Element("RenewClient");
            // RenewClient is optional. When it is absent, RenewSetting ends up null.
            if (renewClient != null)
            {
                try
                {
                    RenewParameters renewParams = null;
                    // Renewal is enabled only when AutoRenew's text is exactly "1". Any other
                    // text, such as "true", leaves RenewSetting null even though the section
                    // exists.
                    if ((string)renewClient.Element("AutoRenew") == "1")
                    {
                        // The int and uint casts throw when an element is missing or not numeric,
                        // and the catch below turns that into a configuration error. The string
                        // casts never throw, so StorePath and the three URLs may still be null.
                        renewParams = new RenewParameters()
                        {
                            AutoRenew = true,
                            StorePath = (string)renewClient.Element("StorePath"),
                            MinutesToExpire = (int)renewClient.Element("MinutesToExpire"),
                            MinMinutesToReceive = (int)renewClient.Element("MinMinutesToReceive"),
                            MaxMinutesToReceive = (int)renewClient.Element("MaxMinutesToReceive"),
                            MaxRenewAttempts = (uint)renewClient.Element("MaxRenewAttempts"),
                            RenewUrl = (string)renewClient.Element("RenewUrl"),
                            CertInfoUrl = (string)renewClient.Element("CertInfoUrl"),
                            Cert4CardUrl = (string)renewClient.Element("Cert4CardUrl")
                        };
                    }
                    retvalue.RenewSetting = renewParams;
                }
                catch
                {
                    // The catch has no variable, so the original exception's message does not
                    // reach the thrown error.
                    throw DORTELORVerifyException.FromNet("Incomplete ValroRia setting", (int)NetErrors.invalidConfigFile, null);
                }
            }
            else
            {
                retvalue.RenewSetting = null;
            }
            return retvalue;
        }
    }
}
