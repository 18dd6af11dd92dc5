/*
 * Reads the connector's XML configuration file into settable properties, checking required values
 * as it goes. Load parses the file with XElement, copies each element into its property, and
 * throws QuameRaException as soon as a required value is missing or empty, while optional values
 * stay null. The parsed authentication method decides which credential elements are read, so
 * Password holds either the certificate password or the basic-auth password.
 */
using System;
using System.Xml.Linq;

using TalnoZa.Exceptions;

namespace TalnoZa.Utils
{
    /// <summary>
    /// Konfigurační soubor konektoru:
    /// ClientID, XMLSchemasPath, CACertPath, Service/{URL, Port}, Proxy/{Host, Port,
    /// Credentials_Username, Credentials_Password}, Authentication/{AuthenticationMethod,
    /// CertificateAuthentication/{Certificate, Password}, BasicAuthentication/{UserName, Password}}.
    /// </summary>
    public class ConfigFile
    {
        public string URL { get; set; }
        public int? Port { get; set; }
        public string ProxyHost { get; set; }
        public int? ProxyPort { get; set; }
        public string ProxyCredentials_Username { get; set; }
        public string ProxyCredentials_Password { get; set; }
        public string CertificateFile { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public AuthenticationMethod AuthenticationMethod { get; set; }
        public string ClientID { get; set; }
        public string XmlSchemasPath { get; set; }
        public string CaCertPath { get; set; }

        /// <summary>
        /// Reads the file; a missing or invalid required element throws QuameRaException, XML
        /// errors from XElement.Load are not wrapped.
        /// </summary>
        public static ConfigFile Load(string filename)
        {
            ConfigFile config = new ConfigFile();
            XElement root = XElement.Load(filename);

            config.ClientID = (string)root.Element("ClientID");
            config.XmlSchemasPath = (string)root.Element("XMLSchemasPath");
            config.CaCertPath = (string)root.Element("CACertPath");

            XElement service = root.Element("Service");
            // The null-conditional lets a missing Service element fall through to the URL check
            // below instead of throwing NullReferenceException.
            config.URL = (string)service?.Element("URL");
            // The nullable cast gives null for a missing element, but non-numeric text throws
            // FormatException, which Load does not wrap.
            config.Port = (int?)service?.Element("Port");
            if (string.IsNullOrEmpty(config.URL))
                throw new QuameRaException("Element Service/URL nebyl nalezen nebo obsahuje neplatnou hodnotu.");

            XElement proxy = root.Element("Proxy");
            // Proxy is optional; Host is required only when the Proxy element exists.
            if (proxy != null)
            {
                config.ProxyHost = (string)proxy.Element("Host");
                config.ProxyPort = (int?)proxy.Element("Port");
                if (string.IsNullOrEmpty(config.ProxyHost))
                    throw new QuameRaException("Element Proxy/Host nebyl nalezen nebo obsahuje neplatnou hodnotu.");
                config.ProxyCredentials_Username = (string)proxy.Element("Credentials_Username");
                config.ProxyCredentials_Password = (string)proxy.Element("Credentials_Password");
            }

            XElement auth = root.Element("Authentication");
            // A missing Authentication or AuthenticationMethod element gives a null string, which
            // TryParse rejects. Matching is case-sensitive, so "certificate" fails where
            // "Certificate" parses.
            if (!Enum.TryParse((string)auth?.Element("AuthenticationMethod"), out AuthenticationMethod method))
                throw new QuameRaException("Element Authentication/AuthenticationMethod nebyl nalezen nebo obsahuje neplatnou hodnotu.");
            config.AuthenticationMethod = method;

            if (method == AuthenticationMethod.Certificate)
            {
                // auth cannot be null here, because a null auth makes TryParse fail and throw
                // above.
                XElement certAuth = auth.Element("CertificateAuthentication");
                config.CertificateFile = (string)certAuth?.Element("Certificate");
                if (string.IsNullOrEmpty(config.CertificateFile))
                    throw new QuameRaException("Element Authentication/CertificateAuthentication/Certificate nebyl nalezen nebo obsahuje neplatnou hodnotu.");
                // certAuth is non-null here, since CertificateFile was found in it. Password is
                // optional, and an empty one later means the certificate file is opened without a
                // password.
                config.Password = (string)certAuth.Element("Password");
            }
            else if (method == AuthenticationMethod.BasicAuthentication)
            {
                XElement basicAuth = auth.Element("BasicAuthentication");
                config.UserName = (string)basicAuth?.Element("UserName");
                config.Password = (string)basicAuth?.Element("Password");
                // Unlike the certificate password, both values are required here. Other methods
                // read no credential elements.
                if (string.IsNullOrEmpty(config.UserName) || string.IsNullOrEmpty(config.Password))
                    throw new QuameRaException("Element Authentication/BasicAuthentication/UserName nebo Password nebyl nalezen nebo obsahuje neplatnou hodnotu.");
            }
            return config;
        }
    }
}
