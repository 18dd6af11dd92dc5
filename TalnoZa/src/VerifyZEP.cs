/*
 * Verifies signed documents through a remote verification web service, with a native component
 * parsing the document before the call and checking the returned report after it. Construction
 * fills ConnectionParameters, either from an XML config file or directly, and stores schema and CA
 * paths in static members of VerifyZEPClientNativeDLL. VerifyXZEP and VerifyZEPf follow the same
 * path: native parse into a summary, a request with a random requirement ID, a WCF call on a
 * client from PrepareClient2WS or PrepareClientWS, then native checking of the report with the
 * parsed document list attached. Failures in request preparation and in the call are wrapped in
 * QuameRaException.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.Text;
using System.Xml;


using log4net;

using TalnoZa.Utils;
using TalnoZa.Native;
using TalnoZa.VerifyZEPService110;
using TalnoZa.Exceptions;

namespace TalnoZa
{
    /// <summary>
    /// Main class
    /// QuameRa webová služba
    /// </summary>
    public class VerifyZEP
    {
        /// <summary>
        ///  Loger, logování výjimek a chyb.
        /// </summary> 
        private static readonly ILog log = LogManager.GetLogger(typeof(VerifyZEP));

        /// <summary>
        /// Konstruktor, inicializace tohoto "plně managed" konektoru.
        /// </summary>
        /// <param name="configFileName">Cesta a jméno XML konfiguračního souboru.</param>
        public VerifyZEP(string configFileName)
        {
            // The relative path is resolved against the process's current working directory, not
            // the assembly's folder.
            var f = new System.IO.FileInfo("log4net.config.xml");
            log4net.Config.XmlConfigurator.Configure(f);
            // log4net is configured first so that the logging inside Init goes to the configured
            // appenders.
            this.Init(configFileName);
        }

        /// <summary>
        /// Konstruktor, inicializace tohoto konektoru
        /// </summary>
        /// <param name="parameters">parametry pro připojení (v případě Managed nebo Managed C++)</param>
        /// <param name="xmlSchemasPath">Adresář s XML schématy pro kontrolu přijatých XML dokumentů</param>
        /// <param name="caCertPath">Adresář obsahující soubory *.cer *.crl, které obsahují certifikáty kořenových CA a zneplatněné certifikáty CA </param>
        public VerifyZEP(ConnectionParameters parameters, string xmlSchemasPath = null, string caCertPath = null)
        {
            // This constructor leaves log4net configuration to the caller.
            this.Init(parameters, xmlSchemasPath, caCertPath);
        }

        /// <summary>
        /// Both client builders read this on every call, so replacing it after construction changes
        /// the next request; null makes them throw QuameRaException before any connection.
        /// </summary>
        public ConnectionParameters ConnectionParameters { get; set; }

        /// <summary>
        /// Ověření XZEP
        /// </summary>
        /// <param name="signedDocument">Podepsaný dokument - XZEP</param>
        /// <param name="fileName">jmeno souboru v XZEP</param>
        /// <param name="verifyTime">Čas ověření. Pokud není uveden, je použit aktuální čas</param>
        /// <param name="addTimestamp">Udává, zda dokument má obsahovat časové razítko dokazující ověření dokumentu ve stanovený čas (platí i v offline režimu).</param>
        /// <returns>zep verify information</returns>
        /// <exception cref="QuameRaException">jakákoliv chyba spojená s verifyZEP</exception>
        public ZEPVerificationResult VerifyXZEP(byte[] signedDocument, string fileName, DateTime? verifyTime, bool addTimestamp = false)
        {
            // Stays null until PrepareClient2WS returns, which is why the generic catch below uses
            // a null check before Abort.
            VerifyZEPService110.VerifyZEPClient client = null;

            log.Info("Verify begin..");

            // The native parse must succeed before any network call. A null summary ends the call
            // with QuameRaException.
            var docSummary = VerifyZEPClientNativeDLL.Instance.ParseXZEPNativeWithDocs(signedDocument, fileName);
            // Both parts of the summary are used later: SignedDataSummary goes into the request
            // and Documents is attached to the final result.
            if (docSummary == null)
            {
                log.Error("Parse XZEP and create SignedDataSummary - FAILED");
                throw new QuameRaException("Chyba při parsování XZEP");
            }

            verifyRequirementV2 req;
            verifyResult rsp;
            ZEPVerificationResult zepVerificationResult;
            try
            {
                req = new verifyRequirementV2 {
                    addTimeStamp = addTimestamp
                };

                // With the XML serializer the verifyTimeSpecified flag decides whether verifyTime
                // is written at all; without it the value assigned to verifyTime would not be
                // sent.
                if (!verifyTime.HasValue)
                {
                    req.verifyTimeSpecified = false;
                }
                else
                {
                    req.verifyTimeSpecified = true;
                    req.verifyTime = verifyTime.Value;
                }

                // A new random ID per call; it is logged so that a request can be matched to its
                // log lines.
                req.requirementID = GenerateRequirementID();
                // The summary string from the native parse is sent unchanged here, whereas
                // VerifyZEPf decodes and splits it into SignedData items.
                req.signedDataSummary = docSummary.SignedDataSummary;

                log.Info("Request: RequirementID=" + req.requirementID);
                // The "o" format writes the time in the ISO 8601 round-trip form.
                log.Info("Request: VerifyTime=" + (req.verifyTimeSpecified ? req.verifyTime.ToString("o") : "null"));
                log.Info("Request: AddTimestamp=" + (req.addTimeStamp ? "TRUE" : "FALSE"));
                log.Info("Request: SDS=" + req.signedDataSummary);
            }
            catch (Exception e)
            {
                log.Error("VerifyXZEP() - Error while prepare request", e);
                throw new QuameRaException("Chyba při přípravě požadavku", e);
            }

            try
            {
                client = PrepareClient2WS();

                client.Open();
                // Close runs only on success; the error paths call Abort instead, because Close on
                // a faulted channel throws.
                rsp = client.verify2(req);
                client.Close();

                log.Debug("Call WS - OK");
            }
            catch (FaultException<faultBean> fe)
            {
                // A service fault can only arrive after PrepareClient2WS returned, so client is
                // set here. Both typed fault catches must stay ahead of the generic catch, which
                // would otherwise take them.
                client.Abort();

                log.Error("VerifyXZEP() - QuameRa WS Exception - FaultException");
                log.Error("VerifyXZEP() - VerifySigSvcWebServiceException: " + fe.Message);

                throw new QuameRaException("VerifySigSvcWebServiceException: " + fe.Message, fe);
            }
            catch (FaultException<VerifySigSvcWebServiceException> fe)
            {
                // Same handling as the faultBean case, for the other fault contract.
                client.Abort();

                log.Error("VerifyXZEP() - QuameRa WS Exception - FaultException");
                log.Error("VerifyXZEP() - VerifySigSvcWebServiceException: " + fe.Message);

                throw new QuameRaException("VerifySigSvcWebServiceException: " + fe.Message, fe);
            }
            catch (Exception e)
            {
                // client is null when PrepareClient2WS itself threw, for example on a missing URL
                // or credentials. That QuameRaException is then wrapped once more.
                client?.Abort();
                log.Error("VerifyXZEP() - QuameRa WS Exception");

                throw new QuameRaException("Exception: " + e.Message, e);
            }


            /***************************************************************************************
             * Parse results and get final ZEP
             ***************************************************************************************/
            if (rsp != null)
            {
                // The native check gets the original document plus the report content and its
                // signature; unlike VerifyZEPf, no modified signed data from the response is
                // passed on.
                log.Info("Protocol XML:" + Environment.NewLine + Encoding.UTF8.GetString(rsp.signatureVerificationReport.content));
                zepVerificationResult = VerifyZEPClientNativeDLL.Instance.VerifyResultNativeWithoutUpdate(signedDocument,
                                                                                           rsp.signatureVerificationReport.content,
                                                                                           rsp.signatureVerificationReport.signature);
                // A null native result is only logged, and the method then returns null to the
                // caller without an exception.
                if (zepVerificationResult != null)
                {
                    // Documents always come from the parse step, replacing whatever the native
                    // result carried.
                    zepVerificationResult.Documents = docSummary.Documents;
                }
                else
                {
                    log.Error("VerifyXZEP() - zepVerificationResult is NULL");
                }
            }
            else
            {
                log.Error("VerifyXZEP() - VerifyResult from WS is NULL");
                // A null response is the one post-call case that throws.
                throw new QuameRaException("Webová služba vrátila NULL");
            }

            log.Info("VerifyXZEP() end..");

            return zepVerificationResult;
        }

        /// <summary>
        /// Verifikace podpisů a kontrola platnosti podepisovacích certifikátů (Obecné schema ZEP (ZEPf) přenášené v Base64).
        /// </summary>
        /// <param name="signedDocument">Podepsaný dokument - ZEP byty ZEP</param>
        /// <param name="mimetype">mimeType souboru</param>
        /// <param name="verifyTime">Čas ověření. Pokud není uveden, je použit aktuální čas.</param>
        /// <param name="addTimestamp">Udává, zda dokument má obsahovat časové razítko dokazující ověření dokumentu ve stanovený čas (platí i v offline režimu).</param>
        /// <returns>zep verify information</returns>
        /// <exception cref="QuameRaException">jakákoliv chyba spojená s verifyZEP</exception>
        public ZEPVerificationResult VerifyZEPf(byte[] signedDocument, string mimetype, DateTime? verifyTime, bool addTimestamp = false)
        {
            // These locals are reused for every loop iteration; i is the write position in datas.
            Digest Digest;
            SignedData data;
            SignedData[] datas;
            int i = 0;

            VerifyZEPClient client = null;

            log.Info("Verify begin..");


            // Unlike the XZEP path, a MIME type is passed to the native parse instead of a file
            // name.
            var docSummary = VerifyZEPClientNativeDLL.Instance.ParseZEPfNative(signedDocument, mimetype);
            if (docSummary == null)
            {
                log.Error("Parse ZEPf and create SignedDataSummary - FAILED");
                throw new QuameRaException("Chyba při parsování ZEP");
            }
            log.Debug("Parse ZEPf and create SignedDataSummary - OK");

            VerifyRequirement req;
            VerifyResult rsp;
            ZEPVerificationResult zepVerificationResult;
            try
            {
                /**************************************************************************************
                * Get validation details from SignedDataSummary
                ***************************************************************************************/
                var xmlContent = Util.Base64Decode(docSummary.SignedDataSummary);

                log.Debug("Parse SignedDataSummary XML");

                // parse XML
                var doc = new XmlDocument();
                // The summary for ZEPf is Base64 over an XML document, decoded to text just above
                // with UTF-8.
                doc.LoadXml(xmlContent);

                // If the ZEPf element is absent, SelectSingleNode returns null and the chained
                // SelectNodes throws NullReferenceException, which the catch below turns into
                // QuameRaException. Each CAdES-EPES_T child becomes one SignedData.
                var signedDataNodes = doc.SelectSingleNode("//ICASignedDataSummaryZEP/ZEPf")
                    .SelectNodes("CAdES-EPES_T");
                // The array is sized to the node count, so i never passes its end; with zero nodes
                // an empty array is sent.
                datas = new SignedData[signedDataNodes.Count];

                foreach (XmlNode signedData in signedDataNodes)
                {
                    // A missing child element or algorithm attribute throws
                    // NullReferenceException, and bad Base64 throws FormatException; both end in
                    // the catch below.
                    var digestEl = signedData["SignatureDataDigest"];

                    Digest = new Digest {
                        algorithmOID = digestEl.Attributes["algorithm"].Value,
                        value = Convert.FromBase64String(digestEl.InnerText)
                    };

                    // Example: a node with FileName "a.pdf" yields fileName "a.pdf", contentInfo
                    // as the decoded SignatureData bytes, and a digest holding the algorithm OID
                    // string and the decoded digest value.
                    data = new SignedData {
                        digest = Digest,
                        fileName = signedData["FileName"].InnerText,
                        contentInfo = Convert.FromBase64String(signedData["SignatureData"].InnerText)
                    };

                    // Items keep the document order of the XML nodes.
                    datas[i] = data;
                    i++;
                }


                // request
                req = new VerifyRequirement {
                    addTimeStamp = addTimestamp
                };

                if (!verifyTime.HasValue)
                {
                    req.verifyTimeSpecified = false;
                }
                else
                {
                    req.verifyTimeSpecified = true;
                    req.verifyTime = verifyTime.Value;
                }

                req.requirementID = GenerateRequirementID();
                // Unlike VerifyXZEP, the request carries the split SignedData items instead of the
                // summary string.
                req.signedData = datas;

                log.Info("Request: RequirementID=" + req.requirementID);
                log.Info("Request: VerifyTime=" + (req.verifyTimeSpecified ? req.verifyTime.ToString("o") : "null"));
                log.Info("Request: AddTimestamp=" + (req.addTimeStamp ? "TRUE" : "FALSE"));
            }
            catch (Exception e)
            {
                log.Error("Verify() - Error while parsing XML SignedDataSummary", e);
                throw new QuameRaException("Chyba při zpracování XML SignedDataSummary", e);
            }

            try
            {
                /**************************************************************************************
                 * Call WS Verify  
                 ***************************************************************************************/
                client = PrepareClientWS();

                client.Open();
                // This path calls verify on a client from PrepareClientWS, not verify2 from
                // PrepareClient2WS.
                rsp = client.verify(req);
                client.Close();

                log.Debug("Call WS - OK");
            }
            catch (FaultException<VerifySigSvcWebServiceException> fe)
            {
                // client is set here, because a fault means the call was made.
                client.Abort();

                log.Error("Verify() - QuameRa WS Exception - FaultException");
                log.Error("Verify() - VerifySigSvcWebServiceException: " + fe.Message);

                throw new QuameRaException("VerifySigSvcWebServiceException: " + fe.Message, fe);
            }
            catch (Exception e)
            {
                // Null when PrepareClientWS itself threw, as in VerifyXZEP.
                client?.Abort();
                log.Error("Verify() - QuameRa WS Exception");

                throw new QuameRaException("Exception: " + e.Message, e);
            }

            /*
             * Parse results and get final ZEP
             */
            if (rsp != null)
            {
                log.Info("Protocol XML:" + Environment.NewLine + Encoding.UTF8.GetString(rsp.signatureVerificationReport.content));

                // The fourth argument passes the modified signed data returned by the service,
                // which the XZEP path does not use.
                zepVerificationResult = VerifyZEPClientNativeDLL.Instance.VerifyResultNative(signedDocument,
                                                                                           rsp.signatureVerificationReport.content,
                                                                                           rsp.signatureVerificationReport.signature,
                                                                                           rsp.signedDataModified);
                // As in VerifyXZEP, a null native result is logged and returned as null.
                if (zepVerificationResult != null)
                {
                    zepVerificationResult.Documents = docSummary.Documents;
                }
                else
                {
                    log.Error("Verify() - zepVerificationResult is NULL");
                }
            }
            else
            {
                log.Error("Verify() - VerifyResult from WS is NULL");
                throw new QuameRaException("Webová služba vrátila NULL");
            }

            log.Info("Verify() end..");

            return zepVerificationResult;
        }

        /// <summary>
        /// Extrakce dokumentů z ZEP (nebo zalepeného ZEPf). 
        /// </summary>
        /// <param name="signedDocument">Podepsaný dokument - ZEP byty ZEP</param>
        /// <param name="mimetype">mimeType souboru</param>
        /// <returns>documentsInfo</returns>
        /// <exception cref="QuameRaException">jakákoliv chyba spojená s extrakcí dokumentů</exception>
        public Document ParseDocument(byte[] signedDocument, string mimetype)
        {
            log.Info("ParseDocument..");

            // Goes straight to the native extraction, with no summary, request or network call,
            // and no wrapping of exceptions here.
            return VerifyZEPClientNativeDLL.Instance.ExtractZEPfNative(signedDocument, mimetype);
        }

        /// <summary>
        /// Inicializace
        /// </summary>
        /// <param name="configFileName">jméno konfiguračního souboru</param>
        private void Init(string configFileName)
        {
            ConfigFile config;
            try
            {
                // Only a missing file and malformed XML are translated here; any other exception
                // from Load passes out unchanged.
                config = ConfigFile.Load(configFileName);
            }
            catch (System.IO.FileNotFoundException e)
            {
                log.Error("Config file not found.", e);
                throw new QuameRaException("Konfigurační soubor nebyl nalezen.", e);
            }
            catch (XmlException e)
            {
                log.Error("Error while parsing config file.", e);
                throw new QuameRaException("Chyba při parsování konfiguračního souboru.", e);
            }

            /******************************************************************/

            this.Init(config);
        }

        /// <summary>
        /// Inicializace
        /// </summary>
        /// <param name="config">načtená konfigurace</param>
        private void Init(ConfigFile config)
        {
            // Everything in this block is wrapped once more, including the QuameRaException for a
            // missing URL. The specific message is then found in InnerException.
            try
            {
                ConnectionParameters connectionParameters = new ConnectionParameters();

                /* Set ClientID */
                if (config.ClientID != null)
                {
                    // A null ClientID leaves the property at its default.
                    log.Info("ClientID = " + config.ClientID);
                    connectionParameters.ClientID = config.ClientID;
                }

                /* Check server URL */
                if (config.URL == null || config.URL.Length == 0)
                {
                    log.Error("Server URL is not set in the config file.");
                    throw new QuameRaException("V konfiguračním souboru není nastavena URL serveru.");
                }
                // The port is optional; when null, the port written in the URL, or the scheme's
                // default, is used later.
                log.Info("URL = " + config.URL + ", port = " + (config.Port.HasValue ? config.Port.ToString() : "<not set>"));
                connectionParameters.ServerURI = config.URL;
                // ServerPort, when set, overrides any port in ServerURI once the endpoint is
                // built.
                connectionParameters.ServerPort = config.Port;

                /* Proxy */
                if (config.ProxyHost != null)
                {
                    log.Info("proxyHost = " + config.ProxyHost + ", proxyPort = " + (config.ProxyPort.HasValue ? config.ProxyPort.ToString() : "<not set>"));
                    log.Info("proxyCredentials-Username = " + config.ProxyCredentials_Username);

                    // Proxy values are copied only when ProxyHost is set; the proxy credentials
                    // are used only by PrepareClientWS.
                    connectionParameters.ProxyHost = config.ProxyHost;
                    connectionParameters.ProxyPort = config.ProxyPort;
                    connectionParameters.ProxyCredentials_Password = config.ProxyCredentials_Password;
                    connectionParameters.ProxyCredentials_Username = config.ProxyCredentials_Username;
                }

                log.Info("AuthenticationMethod = " + config.AuthenticationMethod.ToString());
                // The method is stored as is; an unknown value is rejected only later, when a
                // client is built.
                connectionParameters.AuthenticationMethod = config.AuthenticationMethod;

                /* Client certificate */
                if (config.AuthenticationMethod == AuthenticationMethod.Certificate)
                {
                    // An empty password loads the certificate file without one; otherwise the
                    // password opens it, for example for a PFX file.
                    if (string.IsNullOrEmpty(config.Password))
                    {
                        log.Info("Certificate file = " + config.CertificateFile);
                        connectionParameters.ClientCertificate = new X509Certificate2(config.CertificateFile);
                    }
                    else
                    {
                        log.Info("Certificate file = " + config.CertificateFile + ",  password=*");
                        connectionParameters.ClientCertificate = new X509Certificate2(config.CertificateFile, config.Password);
                    }
                }
                else if (config.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
                {
                    log.Info("User name = " + config.UserName + ",  password=*");

                    // Emptiness is not checked here; PrepareClientWS and PrepareClient2WS reject
                    // an empty user name or password. For None, no credentials are copied.
                    connectionParameters.UserName = config.UserName;
                    connectionParameters.Password = config.Password;
                }
                // Both public construction paths end in this overload.
                Init(connectionParameters, config.XmlSchemasPath, config.CaCertPath);
            }
            catch (Exception e)
            {
                log.Error("Error while preparing connection parameters.", e);
                throw new QuameRaException("Error while preparing connection parameters.", e);
            }
        }

        /// <summary>
        /// Inicializace
        /// </summary>
        /// <param name="parms">parametry pro připojení (v případě Managed)</param>
        private void Init(ConnectionParameters parms, string xmlSchemasPath, string caCertPath)
        {
            // The same object is kept, so later changes made by the caller to it are seen by the
            // client builders.
            ConnectionParameters = parms;

            /* schemes and certs path */
            log.Info("XML schemas path = \"" + xmlSchemasPath + "\"");
            log.Info("CA Certs path = \"" + caCertPath);
            // These are assigned through the type, so they are shared by all VerifyZEP instances
            // and the most recent Init wins.
            VerifyZEPClientNativeDLL.SchemasPath = xmlSchemasPath;
            VerifyZEPClientNativeDLL.CACertPath = caCertPath;
        }

        /// <summary>
        /// Příprava klienta WS pro volání verify2
        /// </summary>
        /// <returns>klient VerifyZEPClient WS</returns>
        private VerifyZEPService110.VerifyZEPClient PrepareClient2WS()
        {
            // Builds a client for verify2 from ConnectionParameters. Every missing setting is
            // reported as QuameRaException before any connection is made.
            log.Debug("PrepareClient2WS()");

            // Each check below throws before any network activity, so a misconfigured instance
            // fails on the first verify call rather than at construction.
            if (this.ConnectionParameters == null)
            {
                log.Error("PrepareClientWS: ConnectionParameters not set.");
                throw new QuameRaException("Nejsou nastaveny parametry připojení ke službě ověření podpisu.");
            }

            /* Prepare WS endpoint URI */
            if (ConnectionParameters.ServerURI == null || ConnectionParameters.ServerURI.Length == 0)
            {
                log.Error("PrepareClientWS: Server URI is not set.");
                throw new QuameRaException("V parametrech připojení není nastavena URL serveru.");
            }
            log.Debug("ConnectionParameters.ServerURI = " + this.ConnectionParameters.ServerURI);
            log.Debug("ConnectionParameters.ServerPort = " + (this.ConnectionParameters.ServerPort.HasValue ? this.ConnectionParameters.ServerPort.Value.ToString() : "null"));

            // UriBuilder assumes "http" when the string has no scheme, so a bare host name ends up
            // as an unsecured HTTP endpoint.
            UriBuilder epUri = new UriBuilder(this.ConnectionParameters.ServerURI);
            if (this.ConnectionParameters.ServerPort.HasValue)
            {
                epUri.Port = this.ConnectionParameters.ServerPort.Value;
            }
            log.Info("WS Endpoint address: " + epUri.Uri.ToString());

            // Endpoint
            EndpointAddress ep = new EndpointAddress(epUri.Uri);

            // create WCF client
            BasicHttpBinding binding = new BasicHttpBinding();

            // enable proxy
            if (ConnectionParameters.ProxyHost != null)
            {
                /* Setup proxy address */
                UriBuilder proxyUri = new UriBuilder(ConnectionParameters.ProxyHost);
                if (ConnectionParameters.ProxyPort.HasValue)
                    proxyUri.Port = ConnectionParameters.ProxyPort.Value;
                // Turning off the default proxy makes the binding use ProxyAddress; this builder
                // never applies proxy credentials.
                binding.UseDefaultWebProxy = false;
                binding.ProxyAddress = proxyUri.Uri;
            }

            /******************************************************************/
            if (epUri.Uri.Scheme == "http")
            {
                binding.Security.Mode = BasicHttpSecurityMode.None;
            }
            else if (epUri.Uri.Scheme == "https")
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            else
            {
                // Any other scheme, such as "ftp", is refused before a client is created.
                log.Error("PrepareClientWS: Unknown or unsupported scheme in URL \"" + epUri.Uri?.ToString() + "\".");
                throw new QuameRaException("Neznámé nebo nepodporované schéma v URL \"" + epUri.Uri?.ToString() + "\". Podporovány jsou pouze HTTP nebo HTTPS.");
            }

            /******************************************************************/

            log.Debug("ConnectionParameters.AuthenticationMethod = " + this.ConnectionParameters.AuthenticationMethod.ToString());

            if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.Certificate");
                if (ConnectionParameters.ClientCertificate == null)
                {
                    log.Error("PrepareClientWS: Client certificate is not set.");
                    throw new QuameRaException("Není nastaven certifikát pro autentizaci požadavku.");
                }
                // The transport sends the certificate assigned to the client credentials below.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                log.Info("Client certificate (Subject: " + this.ConnectionParameters.ClientCertificate.Subject +
                       ", Issuer: " + this.ConnectionParameters.ClientCertificate.Issuer + ")");
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.BasicAuthentication");
                if (this.ConnectionParameters.UserName == null || this.ConnectionParameters.UserName.Length == 0)
                {
                    log.Error("PrepareClientWS: User name is not set.");
                    throw new QuameRaException("Není nastaveno jméno uživatele pro autentizaci požadavku.");
                }

                if (this.ConnectionParameters.Password == null || this.ConnectionParameters.Password.Length == 0)
                {
                    log.Error("PrepareClientWS: Password is not set.");
                    throw new QuameRaException("Není nastaveno heslo pro autentizaci požadavku.");
                }
                // With Mode None this credential type has no effect; the MessageInspector added
                // below writes the header itself on every request, including the first one.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.None)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.None");
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            }
            else
            {
                // Reached for any value other than the three handled ones, for example a number
                // cast to the enum.
                log.Error("PrepareClientWS: Invalid value of the ConnectionParameters.AuthenticationMethod property.");
                throw new QuameRaException("Neplatná hodnota položky ConnectionParameters.AuthenticationMethod.");
            }

            /******************************************************************/

            log.Debug("PrepareClientWS: Create WCF client");
            // Credentials must be set on the created client; the binding only says which kind to
            // send.
            VerifyZEPService110.VerifyZEPClient client = new VerifyZEPService110.VerifyZEPClient(binding, ep);

            if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                // This is the same certificate instance loaded in Init or given by the caller.
                client.ClientCredentials.ClientCertificate.Certificate = this.ConnectionParameters.ClientCertificate;
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                client.ClientCredentials.UserName.UserName = this.ConnectionParameters.UserName;
                client.ClientCredentials.UserName.Password = this.ConnectionParameters.Password;


                // The behavior is applied when the client opens, so it must be added before Open
                // in VerifyXZEP.
                var mi = new MessageInspector(this.ConnectionParameters.UserName, this.ConnectionParameters.Password);
                client.Endpoint.Behaviors.Add(mi);
            }

            return client;
        }
        /// <summary>
        /// Builds the client for verify; unlike PrepareClient2WS it also supports a proxy with
        /// credentials and builds the endpoint from the UriBuilder's string.
        /// </summary>
        private VerifyZEPClient PrepareClientWS()
        {
            log.Debug("PrepareClientWS()");

            if (this.ConnectionParameters == null)
            {
                log.Error("PrepareClientWS: ConnectionParameters not set.");
                throw new QuameRaException("Nejsou nastaveny parametry připojení ke službě ověření podpisu.");
            }

            /* Prepare WS endpoint URI */
            if (ConnectionParameters.ServerURI == null || ConnectionParameters.ServerURI.Length == 0)
            {
                log.Error("PrepareClientWS: Server URI is not set.");
                throw new QuameRaException("V parametrech připojení není nastavena URL serveru.");
            }
            log.Debug("ConnectionParameters.ServerURI = " + this.ConnectionParameters.ServerURI);
            log.Debug("ConnectionParameters.ServerPort = " + (this.ConnectionParameters.ServerPort.HasValue ? this.ConnectionParameters.ServerPort.Value.ToString() : "null"));

            UriBuilder epUri = new UriBuilder(this.ConnectionParameters.ServerURI);
            if (this.ConnectionParameters.ServerPort.HasValue)
            {
                epUri.Port = this.ConnectionParameters.ServerPort.Value;
            }
            
            // The string from UriBuilder, not epUri.Uri, is logged and used for the endpoint
            // below.
            log.Info("WS Endpoint address: " + epUri.ToString());

            // Endpoint
            EndpointAddress ep = new EndpointAddress(epUri.ToString());

            // create WCF client
            BasicHttpBinding binding = new BasicHttpBinding();

            // enable proxy
            if (ConnectionParameters.ProxyHost != null)
            {
                // Credentials are used only when both user name and password are non-empty; one
                // without the other falls back to a proxy without credentials.
                bool useProxyCredentials = !String.IsNullOrEmpty(ConnectionParameters.ProxyCredentials_Password) &&
                                           !String.IsNullOrEmpty(ConnectionParameters.ProxyCredentials_Username);
                /* Setup proxy address */
                UriBuilder proxyUri = new UriBuilder(ConnectionParameters.ProxyHost);
                if (ConnectionParameters.ProxyPort.HasValue)
                    proxyUri.Port = ConnectionParameters.ProxyPort.Value;
                var proxyAddress = proxyUri.ToString();


                log.Info("UseProxy - address: " + epUri.ToString());
                if (!useProxyCredentials)
                {
                    // Without credentials the proxy is set on this binding only, and local
                    // addresses are also sent through it.
                    binding.ProxyAddress = new Uri(proxyAddress);
                    binding.UseDefaultWebProxy = false;
                    binding.BypassProxyOnLocal = false;
                }
                else
                {
                    log.Info("UseProxy with credentials..");

                    // With credentials the binding uses the process-wide default proxy, so the
                    // proxy set below applies to every later WebRequest and default-proxy binding
                    // in the process, and stays after this call.
                    binding.UseDefaultWebProxy = true;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;

                    // The false argument means local addresses are not bypassed, matching the
                    // branch without credentials.
                    WebRequest.DefaultWebProxy = new WebProxy(proxyAddress, false)
                    {
                        Credentials = new NetworkCredential(userName: ConnectionParameters.ProxyCredentials_Username,
                                                       password: ConnectionParameters.ProxyCredentials_Password)
                    };
                }
            }
            /******************************************************************/
            if (epUri.Uri.Scheme == "http")
            {
                // Same scheme rules as in PrepareClient2WS.
                binding.Security.Mode = BasicHttpSecurityMode.None;
            }
            else if (epUri.Uri.Scheme == "https")
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            else
            {
                log.Error("PrepareClientWS: Unknown or unsupported scheme in URL \"" + epUri.Uri?.ToString() + "\".");
                throw new QuameRaException("Neznámé nebo nepodporované schéma v URL \"" + epUri.Uri?.ToString() + "\". Podporovány jsou pouze HTTP nebo HTTPS.");
            }

            /******************************************************************/

            log.Debug("ConnectionParameters.AuthenticationMethod = " + this.ConnectionParameters.AuthenticationMethod.ToString());

            if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.Certificate");
                if (ConnectionParameters.ClientCertificate == null)
                {
                    log.Error("PrepareClientWS: Client certificate is not set.");
                    throw new QuameRaException("Není nastaven certifikát pro autentizaci požadavku.");
                }
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                log.Info("Client certificate (Subject: " + this.ConnectionParameters.ClientCertificate.Subject +
                       ", Issuer: " + this.ConnectionParameters.ClientCertificate.Issuer + ")");
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.BasicAuthentication");
                if (this.ConnectionParameters.UserName == null || this.ConnectionParameters.UserName.Length == 0)
                {
                    log.Error("PrepareClientWS: User name is not set.");
                    throw new QuameRaException("Není nastaveno jméno uživatele pro autentizaci požadavku.");
                }

                if (this.ConnectionParameters.Password == null || this.ConnectionParameters.Password.Length == 0)
                {
                    log.Error("PrepareClientWS: Password is not set.");
                    throw new QuameRaException("Není nastaveno heslo pro autentizaci požadavku.");
                }
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.None)
            {
                log.Info("PrepareClientWS: AuthenticationMethod.None");
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            }
            else
            {
                log.Error("PrepareClientWS: Invalid value of the ConnectionParameters.AuthenticationMethod property.");
                throw new QuameRaException("Neplatná hodnota položky ConnectionParameters.AuthenticationMethod.");
            }

            /******************************************************************/

            log.Debug("PrepareClientWS: Create WCF client");
            // From here the steps match PrepareClient2WS.
            VerifyZEPClient client = new VerifyZEPClient(binding, ep);
            if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                client.ClientCredentials.ClientCertificate.Certificate = this.ConnectionParameters.ClientCertificate;
            }
            else if (this.ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                client.ClientCredentials.UserName.UserName = this.ConnectionParameters.UserName;
                client.ClientCredentials.UserName.Password = this.ConnectionParameters.Password;

                // The header is added by the inspector, independent of any proxy credentials set
                // above.
                var mi = new MessageInspector(this.ConnectionParameters.UserName, this.ConnectionParameters.Password);
                client.Endpoint.Behaviors.Add(mi);
            }

            return client;
        }

        /// <summary>
        /// Returns a new ID on each call: 8 random bytes written as 16 lowercase hex characters.
        /// </summary>
        private static string GenerateRequirementID()
        {
            using (RNGCryptoServiceProvider rngCsp = new RNGCryptoServiceProvider())
            {
                // Example: bytes 0x0A and 0xFF at the start give an ID starting with "0aff".
                byte[] bytes = new byte[8];
                rngCsp.GetBytes(bytes);
                var builder = new StringBuilder(bytes.Length * 2);

                // The "x2" format always writes two digits, so every byte adds exactly two
                // characters.
                foreach (byte b1 in bytes)
                    builder.Append(b1.ToString("x2"));

                return builder.ToString();
            }
        }
    }
}
