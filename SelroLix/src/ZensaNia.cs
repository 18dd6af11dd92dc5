/*
 * Verifies electronic signatures, certificates and time stamps by sending them to a SOAP
 * verification web service, then checking the detached CMS signature on the protocol it returns. A
 * configuration file or explicit ConnectionParameters flow through one of three Init overloads.
 * These store the connection and renewal settings and set static paths on the native parsing
 * library; when automatic renewal is on, they also configure the renew client and run a
 * certificate check at once. Document methods turn raw bytes into a ParsedDocument through the
 * native library, then the private Verify overloads send its summary and signature in a
 * SplitVerifyRequirement. Each request uses a client built fresh by PrepareZensaNiaWSClient, which
 * is closed on success and aborted on a SOAP fault.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Text;
using SelroLix.Exceptions;
using SelroLix.ZensaNiaService;
using SelroLix.Native;
using SelroLix.Utilities;
using log4net;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;

namespace SelroLix
{
    /// <summary>
    /// Each verification call builds a new service client from the current ConnectionParameters, so
    /// changes made to that property take effect on the next call.
    /// </summary>
    public class ZensaNia
    {
        /// <summary>
        /// One logger shared by every instance; request identifiers, endpoints and returned
        /// protocols are written at Info level, parsed document fields at Debug.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(ZensaNia));

        /// <summary>
        /// Holds the renew client's alert and error codes from the last GetAuthCertIRC or
        /// CheckAndRenewCertificate call that saw a nonzero code; those calls reset it to null when
        /// both codes are zero.
        /// </summary>
        public AlertIRC AlertIRC { get; internal set; }
        /// <summary>
        /// Read by every request; PrepareZensaNiaWSClient throws a DORTELORVerifyException when it
        /// is null or has no ServerURI, so a caller that sets it directly must fill at least the
        /// server address.
        /// </summary>
        public ConnectionParameters ConnectionParameters { get; set; }
        /// <summary>
        /// Kept as given to Init; a null value or AutoRenew false leaves automatic certificate
        /// renewal off.
        /// </summary>
        public RenewParameters RenewParameters { get; set; }
        /// <summary>
        /// While true, each service protocol passes through VerifyProtocolSignature before it is
        /// returned; only DisableVerifyProtocolSignature clears it, and nothing here sets it back.
        /// </summary>
        private bool _verifySignatureOfProtocol = true;
        /// <summary>
        /// Static, so once any instance starts with AutoRenew, every instance in the process takes
        /// its client certificate from the renew client in PrepareZensaNiaWSClient; nothing in this
        /// class sets it back to false.
        /// </summary>
        private static bool _autoRenew = false;

        /// <summary>
        /// Loads settings from the named configuration file; a missing or unparsable file surfaces
        /// as a DORTELORVerifyException rather than the raw IO or XML exception.
        /// </summary>
        public ZensaNia(string configFileName)
        {
            Init(configFileName);
        }

        /// <summary>
        /// compatibilityMode is handed unchanged to the native library, and a null renewParams
        /// means no automatic renewal; caCertPath may be null.
        /// </summary>
        public ZensaNia(ConnectionParameters parameters, string xmlSchemasPath, string caCertPath = null, uint compatibilityMode = 2u, RenewParameters renewParams = null)
        {
            Init(parameters, xmlSchemasPath, caCertPath, compatibilityMode, renewParams);
        }

        #region Init

        // Inicializace knihovny ze souboru konfigurace
        private void Init(string configFileName)
        {
            ConfigFile config;
            try
            {
                // Only the two exception types caught below are translated; any other failure of
                // ConfigFile.Load propagates unchanged to the constructor's caller.
                config = ConfigFile.Load(configFileName);
            }
            catch (FileNotFoundException ex)
            {
                log.Error("Config file not found.", ex);
                // The NetErrors code lets callers tell a missing file apart from the
                // invalid-content case below.
                throw DORTELORVerifyException.FromNet("Konfigurační soubor nebyl nalezen.", (int)NetErrors.noConfigFileFound, ex);
            }
            catch (System.Xml.XmlException ex)
            {
                log.Error("Error while parsing config file.", ex);
                throw DORTELORVerifyException.FromNet("Chyba při parsování konfiguračního souboru.", (int)NetErrors.invalidConfigFile, ex);
            }

            // Hands the parsed file to the overload that checks it field by field and builds
            // ConnectionParameters.
            Init(config);
        }

        // Inicializace knihovny z konfigurace načtené ze souboru konfigurace
        private void Init(ConfigFile config)
        {
            // Every exception from the checks and loads below, including the
            // DORTELORVerifyException thrown on purpose, is logged once and rethrown with a bare
            // throw, which keeps its stack trace.
            try
            {
                // A fresh ConnectionParameters filled only from the file, so any setting absent
                // from the file stays at its default.
                ConnectionParameters convParams = new ConnectionParameters();
                // Renewal settings come straight from the file and are later filled with the
                // PKCS#12 data when AutoRenew is on.
                RenewParameters renewParams = config.RenewSetting;

                // ClientID is optional; when absent, requests carry a null clientID and the log
                // shows "null".
                if (config.ClientID != null)
                {
                    log.Info("ClientID = " + config.ClientID);
                    convParams.ClientID = config.ClientID;
                }

                // The server URL is the one field that is always required: a null or empty value
                // stops initialisation before any credentials are read.
                if (config.URL == null || config.URL.Length == 0)
                {
                    log.Error("Server URL is not set in the config file.");
                    throw DORTELORVerifyException.FromNet("V konfiguračním souboru není nastavena URL serveru.", (int)NetErrors.invalidConfigFile, null);
                }
                else
                {
                    log.Info("URL = " + config.URL + ", port = " + (config.Port==null?"<not set>":config.Port.ToString()));
                    convParams.ServerURI = config.URL;
                    // Port may be null; PrepareZensaNiaWSClient then keeps whatever port the URL
                    // itself implies.
                    convParams.ServerPort = config.Port;
                }
                
                // Proxy port and credentials are copied only together with a proxy host; without a
                // host they are ignored even if present in the file.
                if (config.ProxyHost != null)
                {
                    log.Info("proxyHost = "+ config.ProxyHost + ", proxyPort = " + (config.ProxyPort == null ? "<not set>" : config.ProxyPort.ToString()));
                    // Only the proxy user name is logged; the password is copied but never written
                    // to the log.
                    log.Info("proxyCredentials-Username = " + config.ProxyCredentials_Username);
                    convParams.ProxyHost = config.ProxyHost;
                    convParams.ProxyPort = config.ProxyPort;
                    convParams.ProxyCredentials_Password = config.ProxyCredentials_Password;
                    convParams.ProxyCredentials_Username = config.ProxyCredentials_Username;
                }

                log.Info("AuthenticationMethod = " + config.AuthenticationMethod.ToString());
                convParams.AuthenticationMethod = config.AuthenticationMethod;

                // Automatic renewal overrides the configured method: it forces certificate
                // authentication and clears ClientCertificate, because PrepareZensaNiaWSClient
                // fetches the certificate from the renew client for each request.
                if (renewParams != null && renewParams.AutoRenew)
                {
                    log.Info("ICARenewClient is enabled");
                    convParams.AuthenticationMethod = AuthenticationMethod.Certificate;
                    convParams.ClientCertificate = null;

                    renewParams.PasswordPkcs12 = config.Password;
                    // The PKCS#12 file is read into memory for the renew client; a missing or
                    // unreadable file makes File.ReadAllBytes throw, which the catch below logs
                    // and rethrows.
                    renewParams.Pkcs12File = File.ReadAllBytes(config.CertificateFile);

                    log.Info("PKCS12 file = " + config.CertificateFile + ",  password=*");
                }
                else if (config.AuthenticationMethod == AuthenticationMethod.Certificate)
                {
                    // For a static client certificate the path must be non-empty and must exist;
                    // both are checked before loading so the error names the configuration element
                    // to fix.
                    if (string.IsNullOrEmpty(config.CertificateFile))
                    {
                        throw DORTELORVerifyException.FromNet("V konfiguračním souboru není uveden certifikát/pfx pro autentizaci k WS (Authentication.CertificateAuthentication.Certificate).", (int)NetErrors.badEndpointParam, null);
                    }
                    if (!File.Exists(config.CertificateFile))
                    {
                        throw DORTELORVerifyException.FromNet("V konfiguračním souboru je uvedena neexistující cesta k certifikátu/pfx pro autentizaci (Authentication.CertificateAuthentication.Certificate).", (int)NetErrors.badEndpointParam, null);
                    }

                    // Both branches load from the same path; the password is passed to
                    // X509Certificate2 only when the file provides one.
                    if (string.IsNullOrEmpty(config.Password))
                    {
                        log.Info("Certificate file = " + config.CertificateFile);
                        convParams.ClientCertificate = new X509Certificate2(config.CertificateFile);
                    }
                    else
                    {
                        log.Info("Certificate file = " + config.CertificateFile + ",  password=*");
                        convParams.ClientCertificate = new X509Certificate2(config.CertificateFile, config.Password);
                    }
                }
                else if (config.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
                {
                    // Basic authentication needs both a user name and a password; either one
                    // missing stops initialisation with badEndpointParam.
                    if (string.IsNullOrEmpty(config.UserName) || string.IsNullOrEmpty(config.Password))
                    {
                        throw DORTELORVerifyException.FromNet("V konfiguračním souboru není uvedeno jméno nebo heslo k pro autentizaci k WS (Authentication.BasicAuthentication).", (int)NetErrors.badEndpointParam, null);
                    }

                    log.Info("User name = " + config.UserName + ",  password=*");
                    // Only the user name reaches the log; the password goes into the parameters
                    // unlogged.
                    convParams.UserName = config.UserName;
                    convParams.Password = config.Password;
                }

                // A missing CompatibilityMode falls back to 2, the same default as the public
                // constructor; renewParams is passed on even when AutoRenew is off, and the next
                // overload checks that flag again.
                Init(convParams, config.XmlSchemasPath, config.CaCertPath, config.CompatibilityMode ?? 2u, renewParams);
            }
            catch (Exception ex)
            {
                log.Error("Error while preparing connection parameters.", ex);
                throw;
            }
        }

        // Inicializace knihovny z parametrů zadaných v metodě
        private void Init(ConnectionParameters parms, string xmlSchemasPath, string caCertPath, uint compatibilityMode, RenewParameters renewParams)
        {
            // Both properties are stored first, because CheckAndRenewCertificate below and every
            // later request read them through the properties.
            ConnectionParameters = parms;
            RenewParameters = renewParams;

            log.Info("XML schemas path = \"" + xmlSchemasPath + "\"");
            log.Info("CA Certs path = \"" + caCertPath);
            log.Info("compatibilityMode = " + compatibilityMode);

            // These are set on the native library's type, not on this instance, so the most recent
            // Init in the process decides the schema path, CA path and mode for all instances.
            SelroLixNativeDLL.SchemasPath = xmlSchemasPath;
            SelroLixNativeDLL.CACertPath = caCertPath;
            SelroLixNativeDLL.InitCompatibilityMode = compatibilityMode;

            // Renewal runs only when renewal parameters exist and AutoRenew is set; otherwise
            // _autoRenew keeps its earlier value.
            if (RenewParameters != null && RenewParameters.AutoRenew)
            {
                _autoRenew = true;
                // The renew client gets the PKCS#12 data and connection settings before the check,
                // which depends on them.
                RenewClientNativeDLL.SetProperties(renewParams, parms);

                // The outcome is only logged; a false result or a swallowed failure does not stop
                // construction, and failure codes are left in AlertIRC.
                if (CheckAndRenewCertificate())
                {
                    log.Debug("CheckAndRenewCertificate() success.");
                }
            }
        }
        #endregion Init

        #region Verification Methods

        /// <summary>
        /// Method to verify certificate
        /// </summary>
        /// <param name="certificatePEM">Certificate to verify</param>
        /// <param name="verifyTime">Verification Time</param>
        public VerificationReport VerifyCertificate(string certificatePEM, DateTime? verifyTime)
        {
            // Declared outside the try so the fault handler can abort the channel that was opened.
            SelroLix.ZensaNiaService.CAVerifyClient client = null;
            
            try
            {
                client = PrepareZensaNiaWSClient();

                VerifyCertificateRequirement req = new VerifyCertificateRequirement();
                req.clientID = ConnectionParameters.ClientID;
                // A fresh random 16-character identifier is generated for every request.
                req.requirementID = GenerateRequirementID();
                req.certificate = certificatePEM;
                // The Specified flag decides whether the optional verifyTime element is serialised
                // at all; assigning verifyTime without it would send nothing.
                req.verifyTimeSpecified = verifyTime != null;
                if (req.verifyTimeSpecified)
                {
                    req.verifyTime = verifyTime.Value;
                }

                log.Info("Request: ClientID=" + (req.clientID ?? "null"));
                log.Info("Request: RequirementID=" + req.requirementID);
                // The "o" format logs the round-trip ISO 8601 form, including the offset or kind
                // of the DateTime.
                log.Info("Request: VerifyTime=" + (req.verifyTimeSpecified ? req.verifyTime.ToString("o") : "null"));

                // Blocks until the service answers; a SOAP fault arrives as FaultException of
                // faultBean and is handled below.
                VerificationReportResult result = client.verifyCertificate(req);

                // The report keeps the protocol bytes and their detached signature side by side,
                // as returned by the service.
                VerificationReport report = new VerificationReport(result.verificationReport.content, result.verificationReport.signature);

                // Closed only after a successful reply; on a fault the channel is aborted instead,
                // since closing a faulted WCF channel throws.
                client.Close();

                // The protocol bytes are decoded as UTF-8 only for the log; the report keeps the
                // original bytes.
                log.Info("Verification protocol: " + Environment.NewLine + Encoding.UTF8.GetString(report.Protocol));

                // A protocol whose signature does not verify makes VerifyProtocolSignature throw,
                // so the report is not returned to the caller.
                if (_verifySignatureOfProtocol)
                {
                    VerifyProtocolSignature(report.Protocol, report.Signature);
                }

                return report;
            }
            catch (FaultException<faultBean> ex)
            {
                // Abort tears down the faulted channel without the exchange that Close would
                // attempt.
                client.Abort();

                log.Error("VerifyCertificate() - VerifySigSvcWebServiceException: " + ex.Message);
                // The fault text is wrapped with the webServiceException code so callers can tell
                // service errors from local ones.
                throw DORTELORVerifyException.FromNet("VerifySigSvcWebServiceException: " + ex.Message, (int)NetErrors.webServiceException, ex);
            }
            catch (Exception ex)
            {
                // Other exceptions, including a failed protocol signature check, are logged and
                // rethrown as they are.
                log.Error("VerifyCertificate() - Exception: " + ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Method to verify time stamp from file
        /// </summary>
        /// <param name="timeStampFilePath">Path to timestamp file.</param>
        /// <param name="sourceFilePath">Path to source file.</param>
        /// <param name="verifyTime">Verification Time</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyTimeStamp(string timeStampFilePath, string sourceFilePath, DateTime? verifyTime)
        {
            // Both files must exist before anything is read; otherwise a plain Exception is
            // thrown, not a DORTELORVerifyException.
            if(File.Exists(timeStampFilePath) && File.Exists(sourceFilePath))
            {
                // Both files are read whole into memory and the byte overload does the work.
                return VerifyTimeStamp(File.ReadAllBytes(timeStampFilePath), File.ReadAllBytes(sourceFilePath), verifyTime);
            }
            else
            {
                throw new Exception("Soubor s časovým razítkem nebo zdrojový soubor nebyl nalezen.");
            }
        }

        /// <summary>
        /// Method to verify time stamp from bytes
        /// </summary>
        /// <param name="timeStampFile">Timestamp file.</param>
        /// <param name="sourceFile">Source file.</param>
        /// <param name="verifyTime">Verification Time</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyTimeStamp(byte[] timeStampFile, byte[] sourceFile, DateTime? verifyTime)
        {
            try
            {
                TimeStampToken timeStampToken = null;

                // The full time-stamp response is tried first, then a bare token wrapped in CMS
                // SignedData; each probe parses the bytes, and the matching branch parses them
                // again to keep the result.
                if (IsTimeStampResponse(timeStampFile))
                {
                    timeStampToken = new TimeStampResponse(timeStampFile).TimeStampToken;
                }
                else if(IsTimeStampToken(timeStampFile))
                {
                    timeStampToken = new TimeStampToken(new CmsSignedData(timeStampFile));
                }
                else
                {
                    // Bytes are not a correct timestamp file
                    throw new Exception("Nejedná se o soubor s časovým razítkem");
                }

                if (timeStampToken != null)
                {
                    // The digest algorithm comes from the token's message imprint, so the digest
                    // sent over matches the one the time-stamp authority signed.
                    var messageImprintAlgOID = timeStampToken.TimeStampInfo.MessageImprintAlgOid;
                    HashAlgorithm hash = null;
                    // The whole source file is wrapped in a stream for hashing; nothing here
                    // compares the digest locally, that is left to the service.
                    Stream sourceStream = new MemoryStream(sourceFile);
                    
                    // Only three OIDs are accepted, mapped to SHA-1, SHA-256 and SHA-512; any
                    // other message imprint algorithm throws before a request is made.
                    switch (messageImprintAlgOID)
                    {
                        case "1.3.14.3.2.26":
                            hash = SHA1.Create();
                            // ComputeHash reads the stream to its end and also keeps the digest in
                            // the Hash property, which is read after the switch.
                            hash.ComputeHash(sourceStream);
                            break;
                        case "2.16.840.1.101.3.4.2.1":
                            hash = SHA256.Create();
                            hash.ComputeHash(sourceStream);
                            break;
                        case "2.16.840.1.101.3.4.2.3":
                            hash = SHA512.Create();
                            hash.ComputeHash(sourceStream);
                            break;
                        default:
                            throw new Exception("Nepodporovaný typ hash aloritmu");
                    }

                    // Hash holds the digest of the last ComputeHash call, for example 32 bytes for
                    // SHA-256 or 64 bytes for SHA-512.
                    var hashedResult = hash.Hash;

                    // The memory stream is released before the network call, since only the digest
                    // is needed from here on.
                    sourceStream.Dispose();

                    // Unlike VerifyCertificate, there is no separate fault handler here, so a SOAP
                    // fault passes through the outer catch unchanged.
                    SelroLix.ZensaNiaService.CAVerifyClient client = PrepareZensaNiaWSClient();

                    var requirementID = GenerateRequirementID();

                    // The request carries only the token, re-encoded by GetEncoded, so when a full
                    // response was supplied its status part is not sent.
                    VerifyTimeStampRequirement requirement = new VerifyTimeStampRequirement
                    {
                        // technické parametry služby
                        clientID = ConnectionParameters.ClientID,
                        // unikátní identifikátor žádosti jako prvek - nastavuje klient, v odpovědi se vrací
                        requirementID = requirementID,
                        // časové razítko
                        timestamp = timeStampToken.GetEncoded(),
                        // záznam dat (otisk) z originálního souboru
                        documentDigest = hashedResult,
                        //algoritmus hashování dokumentu
                        documentDigestAlgorithm = messageImprintAlgOID,
                    
                        // čas ověření - volitelný, pokud není zadán, je jako čas ověření použit systémový čas serveru
                        verifyTimeSpecified = verifyTime.HasValue
                    };

                    if(verifyTime.HasValue)
                    {
                        requirement.verifyTime = verifyTime.Value;
                    }

                    // The nonce is optional in a token; when present it is sent as its decimal
                    // string form.
                    if(timeStampToken.TimeStampInfo.Nonce != null)
                    {
                        requirement.nonce = timeStampToken.TimeStampInfo.Nonce.ToString();
                    }

                    log.Info("Request: ClientID=" + (requirement.clientID ?? "null"));
                    log.Info("Request: RequirementID=" + requirement.requirementID);
                    log.Info("Request: VerifyTime=" + (requirement.verifyTimeSpecified ? requirement.verifyTime.ToString("o") : "null"));

                    // The service checks the token against the supplied digest and returns a
                    // signed protocol.
                    VerificationReportResult result = client.verifyTimeStamp(requirement);

                    VerificationReport report = new VerificationReport(result.verificationReport.content, result.verificationReport.signature);

                    // Closed only on success; any exception before this point leaves the outer
                    // catch to log and rethrow.
                    client.Close();

                    log.Info("Verification protocol: " + Environment.NewLine + Encoding.UTF8.GetString(report.Protocol));

                    if (_verifySignatureOfProtocol)
                    {
                        // Same protocol signature check as VerifyCertificate; a failure throws
                        // instead of returning the report.
                        VerifyProtocolSignature(report.Protocol, report.Signature);
                    }

                    return report;
                }
                else
                {
                    throw new Exception("TimeStamp token is null");
                }
            }
            catch (Exception ex)
            {
                // The whole exception, including its inner exceptions, is formatted into the log
                // before it is rethrown.
                log.Error(string.Format("Error while verifying time stamp - {0}", ex));
                throw ex;
            }
        }

        /// <summary>
        /// Method to verify signed document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file (if the document is not in internal mode).</param>
        /// <returns>Verification report.</returns>
        public VerificationReport Verify(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // Reads the whole signed file into memory and lets content sniffing choose the format.
            return Verify(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify signed document.
        /// </summary>
        /// <param name="signedDocument">Signed document.</param>
        /// <param name="filename">Path to source file (if the document is not in internal mode).</param>
        /// <returns>Verification report.</returns>
        public VerificationReport Verify(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            // The format is detected from the bytes; VerifyCadesExternal and VerifySMIME are never
            // chosen here and must be called directly.
            switch (Utilities.Document.GetDocumentType(signedDocument))
            {
                case (DocumentType.PDF):
                    return VerifyPades(signedDocument, filename, verifyTime);
                case (DocumentType.CMS):
                    // CMS content is treated as a signature with the data inside it; detached CMS
                    // needs VerifyCadesExternal.
                    return VerifyCadesInternal(signedDocument, filename, verifyTime);
                case (DocumentType.XML):
                    return VerifyXades(signedDocument, filename, verifyTime);
                case (DocumentType.ASiC):
                    return VerifyAsic(signedDocument, filename, verifyTime);
                default:
                    // Any undetected format stops with unsupportedSignatureType before the native
                    // parser or the service is called.
                    throw DORTELORVerifyException.FromNet("Předaný typ dokumentu není knihovnou podporován.", (int)NetErrors.unsupportedSignatureType, null);
            }
        }

        /// <summary>
        /// Method to verify signed PDF (Pades) document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file (if the document is not in internal mode).</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyPades(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper: reads the whole signed document and passes filename through
            // unchanged.
            return VerifyPades(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify signed PDF (Pades) document.
        /// </summary>
        /// <param name="signedDocument">Signed document.</param>
        /// <param name="filename">Path to source file (if the document is not in internal mode).</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyPades(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyPades() - fileName: " + filename);

            // The native library parses the PDF into a ParsedDocument; only its SCID, data summary
            // and summary signature reach the service, not the document itself.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessPades(signedDocument, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify CMS with external signature.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="signedDocumentSignatureFilename">Path to file containing signed document signature.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyCadesExternal(string signedDocumentFilename, string signedDocumentSignatureFilename, string filename, DateTime? verifyTime)
        {
            // Reads both the signed document and its separate signature file whole before parsing.
            return VerifyCadesExternal(File.ReadAllBytes(signedDocumentFilename), File.ReadAllBytes(signedDocumentSignatureFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify CMS with external signature.
        /// </summary>
        /// <param name="signedDocument">Cades boudle</param>
        /// <param name="filename">Path to source file to be verified..</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyCadesExternal(byte[] signedDocument, byte[] signedDocumentSignature, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyCadesExternal() - fileName: " + filename);
            // Both byte arrays and filename go to the native parser, which returns the same
            // ParsedDocument shape as the other formats.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessCadesExternal(signedDocument, signedDocumentSignature, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify CMS with internal signature.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyCadesInternal(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper around the byte overload below.
            return VerifyCadesInternal(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify CMS with internal signature.
        /// </summary>
        /// <param name="signedDocument">Cades boudle.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyCadesInternal(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyCadesInternal() - fileName: " + filename);

            // Same flow as the PAdES path, using the native CAdES parser for signatures that carry
            // their content.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessCadesInternal(signedDocument, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify XML (Xades) document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyXades(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper around the byte overload below.
            return VerifyXades(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify XML (Xades) document.
        /// </summary>
        /// <param name="signedDocument">Xades boudle.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyXades(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyXades() - fileName: " + filename);

            // The native XAdES parser produces the ParsedDocument that the shared Verify sends to
            // the service.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessXades(signedDocument, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify ASiC document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyAsic(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper around the byte overload below.
            return VerifyAsic(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify ASiC document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReportWithDocuments VerifyAsicWithDocuments(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper whose result also carries the files extracted from the container.
            return VerifyAsicWithDocuments(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify ASiC document.
        /// </summary>
        /// <param name="signedDocument">ASiC boudle.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifyAsic(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyAsic() - fileName: " + filename);

            // Parses the ASiC container natively; the files inside are not returned here, unlike
            // VerifyAsicWithDocuments.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessAsic(signedDocument, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify ASiC document.
        /// </summary>
        /// <param name="signedDocument">ASiC boudle.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReportWithDocuments VerifyAsicWithDocuments(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifyAsicWithDocuments() - fileName: " + filename);

            // The native parser also returns the files found in the container, which
            // VerifyWithDocuments attaches to the report.
            ParsedDocumetWithFilesFromAsic parsedDocument = SelroLixNativeDLL.Instance.ProcessAsicWithDocuments(signedDocument, filename);

            return VerifyWithDocuments(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify S/MIME document.
        /// </summary>
        /// <param name="signedDocumentFilename">Path to signed document file.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifySMIME(string signedDocumentFilename, string filename, DateTime? verifyTime)
        {
            // File-path wrapper around the byte overload below.
            return VerifySMIME(File.ReadAllBytes(signedDocumentFilename), filename, verifyTime);
        }

        /// <summary>
        /// Method to verify S/MIME document.
        /// </summary>
        /// <param name="signedDocument">S/MIME boudle.</param>
        /// <param name="filename">Path to source file to be verified.</param>
        /// <returns>Verification report.</returns>
        public VerificationReport VerifySMIME(byte[] signedDocument, string filename, DateTime? verifyTime)
        {
            log.Info("VerifySMIME() - fileName: " + filename);

            // S/MIME is parsed natively and then verified by the same split request as the other
            // formats.
            ParsedDocument parsedDocument = SelroLixNativeDLL.Instance.ProcessSMIME(signedDocument, filename);

            return Verify(parsedDocument, verifyTime);
        }

        /// <summary>
        /// Method to verify parsed document.
        /// </summary>
        /// <param name="document">Parsed document.</param>
        /// <returns>Verification report.</returns>
        private VerificationReport Verify(ParsedDocument document, DateTime? verifyTime)
        {
            // Base64 fields are logged at Debug before decoding, so malformed values can be seen
            // in the log even when decoding fails below.
            log.Debug("Parsed document: SCID=" + document.ScidBase64);
            log.Debug("Parsed document: SignedDataSummary=" + document.SignedDataSummaryBase64);
            log.Debug("Parsed document: SignedDataSummarySignature=" + document.SignedDataSummarySignatureBase64);

            // Created before the try so both handlers can abort it; an exception from
            // PrepareZensaNiaWSClient itself propagates with no client to abort.
            CAVerifyClient client = PrepareZensaNiaWSClient();

            try
            {
                SplitVerifyRequirement req = new SplitVerifyRequirement();
                req.clientID = ConnectionParameters.ClientID;
                req.requirementID = GenerateRequirementID();
                // The data summary stays a Base64 string while SCID and the summary signature are
                // decoded to bytes, matching the request's field types; malformed Base64 throws
                // FormatException, which the bare catch below handles.
                req.dataSummary = document.SignedDataSummaryBase64;
                req.signedDataSummary = Convert.FromBase64String(document.SignedDataSummarySignatureBase64);
                req.SCID = Convert.FromBase64String(document.ScidBase64);

                // With no verify time the Specified flag stays false and the optional element is
                // left out of the request.
                if (verifyTime == null)
                {
                    req.verifyTimeSpecified = false;
                }
                else
                {
                    req.verifyTimeSpecified = true;
                    req.verifyTime = verifyTime.Value;
                }

                log.Info("Request: ClientID=" + (req.clientID ?? "null"));
                log.Info("Request: RequirementID=" + req.requirementID);
                log.Info("Request: VerifyTime=" + (req.verifyTimeSpecified ? req.verifyTime.ToString("o") : "null"));
                log.Info("Request: SCID=" + Convert.ToBase64String(req.SCID));
                log.Info("Request: DataSummary=" + req.dataSummary);
                log.Info("Request: SignedDataSummary=" + Convert.ToBase64String(req.signedDataSummary));

                // The split request sends only summaries and signatures, never the signed document
                // itself.
                VerifyResult result = client.splitVerify(req);

                client.Close();

                // Here the protocol is logged only when the signature check is on, and only after
                // that check passes.
                if (_verifySignatureOfProtocol)
                {
                    VerifyProtocolSignature(result.signatureVerificationReport.content, result.signatureVerificationReport.signature);
                    log.Info("Verification protocol: " + Environment.NewLine + Encoding.UTF8.GetString(result.signatureVerificationReport.content));
                }

                // The returned report holds the same content and signature bytes that were checked
                // above.
                return new VerificationReport(result.signatureVerificationReport.content, result.signatureVerificationReport.signature);
            }
            catch (FaultException<faultBean> ex)
            {
                // SOAP faults abort the channel and are rewrapped with the webServiceException
                // code.
                client.Abort();

                log.Error("ICA Verify WS Exception");
                log.Error("VerifySigSvcWebServiceException: " + ex.Message);
                throw DORTELORVerifyException.FromNet("VerifySigSvcWebServiceException: " + ex.Message, (int)NetErrors.webServiceException, ex);
            }
            catch
            {
                // Any other exception, such as a Base64 decode failure or a failed protocol check,
                // aborts the channel and is rethrown with its stack trace intact.
                client.Abort();
                throw;
            }
        }

        /// <summary>
        /// Method to verify parsed document.
        /// </summary>
        /// <param name="document">Parsed document.</param>
        /// <returns>Verification report.</returns>
        private VerificationReportWithDocuments VerifyWithDocuments(ParsedDocumetWithFilesFromAsic document, DateTime? verifyTime)
        {
            // The steps match the private Verify above; only the returned type differs, so any
            // change to the request building should be made in both places.
            log.Debug("Parsed document: SCID=" + document.ScidBase64);
            log.Debug("Parsed document: SignedDataSummary=" + document.SignedDataSummaryBase64);
            log.Debug("Parsed document: SignedDataSummarySignature=" + document.SignedDataSummarySignatureBase64);

            // As in Verify, the client exists before the try so both handlers can abort it.
            CAVerifyClient client = PrepareZensaNiaWSClient();

            try
            {
                SplitVerifyRequirement req = new SplitVerifyRequirement();
                req.clientID = ConnectionParameters.ClientID;
                req.requirementID = GenerateRequirementID();
                req.dataSummary = document.SignedDataSummaryBase64;
                req.signedDataSummary = Convert.FromBase64String(document.SignedDataSummarySignatureBase64);
                req.SCID = Convert.FromBase64String(document.ScidBase64);

                if (verifyTime == null)
                {
                    req.verifyTimeSpecified = false;
                }
                else
                {
                    req.verifyTimeSpecified = true;
                    req.verifyTime = verifyTime.Value;
                }

                log.Info("Request: ClientID=" + (req.clientID ?? "null"));
                log.Info("Request: RequirementID=" + req.requirementID);
                log.Info("Request: VerifyTime=" + (req.verifyTimeSpecified ? req.verifyTime.ToString("o") : "null"));
                log.Info("Request: SCID=" + Convert.ToBase64String(req.SCID));
                log.Info("Request: DataSummary="    + req.dataSummary);
                log.Info("Request: SignedDataSummary=" + Convert.ToBase64String(req.signedDataSummary));

                // Same split verification call; the extracted files never leave this process.
                VerifyResult result = client.splitVerify(req);

                client.Close();

                if (_verifySignatureOfProtocol)
                {
                    VerifyProtocolSignature(result.signatureVerificationReport.content, result.signatureVerificationReport.signature);
                    log.Info("Verification protocol: " + Environment.NewLine + Encoding.UTF8.GetString(result.signatureVerificationReport.content));
                }

                // The files taken from the container by the native parser are returned together
                // with the protocol and its signature.
                return new VerificationReportWithDocuments(result.signatureVerificationReport.content, result.signatureVerificationReport.signature, document.Documents);
            }
            catch (FaultException<faultBean> ex)
            {
                // Faults are handled exactly as in Verify: abort, then rewrap with
                // webServiceException.
                client.Abort();

                log.Error("ICA Verify WS Exception");
                log.Error("VerifySigSvcWebServiceException: " + ex.Message);
                throw DORTELORVerifyException.FromNet("VerifySigSvcWebServiceException: " + ex.Message, (int)NetErrors.webServiceException, ex);
            }
            catch
            {
                // Other failures abort the channel and rethrow unchanged.
                client.Abort();
                throw;
            }
        }
        #endregion Verification Methods

        #region Private methods

        /// <summary>
        /// Method to prepare ica-verifyZEP.ws client.
        /// </summary>
        /// <returns>ica-verifyZEP.ws client</returns>
        private CAVerifyClient PrepareZensaNiaWSClient()
        {
            // The endpoint settings are checked again here because ConnectionParameters can be
            // replaced through its public setter, which skips the checks done in Init.
            if (this.ConnectionParameters == null)
            {
                log.Error("PrepareZensaNiaWSClient: ConnectionParameters not set.");
                throw DORTELORVerifyException.FromNet("Nejsou nastaveny parametry připojení ke službě ověření podpisu.", (int)NetErrors.badEndpointParam, null);
            }

            if (this.ConnectionParameters.ServerURI == null || this.ConnectionParameters.ServerURI.Length == 0)
            {
                log.Error("PrepareZensaNiaWSClient: Server URI is not set.");
                throw DORTELORVerifyException.FromNet("V parametrech připojení není nastavena URL serveru.", (int)NetErrors.badEndpointParam, null);
            }

            log.Debug("ConnectionParameters.ServerURI = " + ConnectionParameters.ServerURI);
            log.Debug("ConnectionParameters.ServerPort = " + (ConnectionParameters.ServerPort == null ? "null" : ConnectionParameters.ServerPort.Value.ToString()));

            UriBuilder uriBuilder = new UriBuilder(ConnectionParameters.ServerURI);

            if (ConnectionParameters.ServerPort.HasValue)
            {
                uriBuilder.Port = ConnectionParameters.ServerPort.Value;
            }

            log.Info("WS Endpoint address: " + uriBuilder.ToString());

            // The endpoint address string is the one logged above, so the log shows exactly where
            // requests go.
            EndpointAddress address = new EndpointAddress(uriBuilder.ToString());
            // BasicHttpBinding sends plain SOAP 1.1 over HTTP; security, limits and credentials
            // are adjusted below.
            BasicHttpBinding binding = new BasicHttpBinding();

            if (ConnectionParameters.ProxyHost != null)
            {
                // Proxy credentials are used only when both user name and password are non-empty;
                // otherwise the proxy is used without authentication.
                var proxywithCredentials = !string.IsNullOrEmpty(ConnectionParameters.ProxyCredentials_Password) && !string.IsNullOrEmpty(ConnectionParameters.ProxyCredentials_Username);

                // UriBuilder gives a bare host name the http scheme, and a set ProxyPort replaces
                // the port in the same way as for the server.
                UriBuilder proxyUriBuilder = new UriBuilder(ConnectionParameters.ProxyHost);

                if (ConnectionParameters.ProxyPort.HasValue)
                {
                    proxyUriBuilder.Port = ConnectionParameters.ProxyPort.Value;
                }

                string proxyUrl = proxyUriBuilder.ToString();

                log.Info("UseProxy - address: " + uriBuilder.ToString());

                // Without credentials the binding gets the proxy address itself and the system
                // default proxy is switched off.
                if (!proxywithCredentials)
                {   // proxy with no credentials
                    binding.ProxyAddress = new Uri(proxyUrl);
                    binding.UseDefaultWebProxy = false;
                    binding.BypassProxyOnLocal = false;
                }
                else
                {
                    // proxy with credentials
                    log.Info("UseProxy with credentials..");

                    // With credentials the binding relies on the process-wide default proxy,
                    // replaced just below, so every later request that uses the default proxy goes
                    // through this one as well.
                    binding.UseDefaultWebProxy = true;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Basic;
                    // The second argument keeps local addresses routed through the proxy too, and
                    // the proxy credentials are attached as Basic credentials.
                    System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy(proxyUrl, false)
                    {
                        Credentials = new System.Net.NetworkCredential(ConnectionParameters.ProxyCredentials_Username,
                            ConnectionParameters.ProxyCredentials_Password)
                    };
                }
            }

            // Uri.Scheme is always lower case, so these exact comparisons also match URLs written
            // as HTTP or HTTPS.
            if (uriBuilder.Uri.Scheme == "http")
            {
                binding.Security.Mode = BasicHttpSecurityMode.None;
            }
            else if (uriBuilder.Uri.Scheme == "https")
            {
                // Transport mode means TLS, which the certificate credential type set further down
                // relies on.
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }
            else
            {
                // Any scheme other than http or https, such as ftp, is rejected before a client is
                // built.
                log.Error("PrepareZensaNiaWSClient: Unknown or unsupported scheme in URL \"" + uriBuilder.Uri?.ToString() + "\".");
                throw DORTELORVerifyException.FromNet("Neznámé nebo nepodporované schéma v URL \"" + uriBuilder.Uri?.ToString() + "\". Podporovány jsou pouze HTTP nebo HTTPS.", (int)NetErrors.badEndpointParam, null);
            }

            // 2 * 1024 * 1024 is 2,097,152 bytes, the largest reply accepted; in buffered mode WCF
            // requires MaxBufferSize to equal MaxReceivedMessageSize, so all three are kept the
            // same.
            binding.MaxReceivedMessageSize = 2 * 1024 * 1024;
            binding.MaxBufferSize = 2 * 1024 * 1024;
            binding.MaxBufferPoolSize = 2 * 1024 * 1024;

            log.Debug("ConnectionParameters.AuthenticationMethod = " + ConnectionParameters.AuthenticationMethod.ToString());

            if (ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                // With automatic renewal the certificate is fetched from the renew client each
                // time a client is built and stored back into ConnectionParameters, replacing any
                // earlier one.
                if (_autoRenew)
                {
                    // Get IRC certificate
                    this.ConnectionParameters.ClientCertificate = GetAuthCertIRC();
                }

                // A null here covers both a certificate never configured and a renew client that
                // returned none.
                if (ConnectionParameters.ClientCertificate == null)
                {
                    log.Error("PrepareZensaNiaWSClient: Client certificate is not set.");
                    throw DORTELORVerifyException.FromNet("Není nastaven certifikát pro autentizaci požadavku.", (int)NetErrors.badEndpointParam, null);
                }

                // The certificate credential type asks the TLS layer to present the client
                // certificate attached to the client below.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
                log.Info("Client certificate (Subject: " + ConnectionParameters.ClientCertificate.Subject + ", Issuer: " + ConnectionParameters.ClientCertificate.Issuer + ")");
            }
            else if (ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                // The same empty checks as in Init, repeated for parameters that were set directly
                // by callers.
                if (ConnectionParameters.UserName == null || ConnectionParameters.UserName.Length == 0)
                {
                    log.Error("PrepareZensaNiaWSClient: User name is not set.");
                    throw DORTELORVerifyException.FromNet("Není nastaveno jméno uživatele pro autentizaci požadavku.", (int)NetErrors.badEndpointParam, null);
                }
                if (ConnectionParameters.Password == null || ConnectionParameters.Password.Length == 0)
                {
                    log.Error("PrepareZensaNiaWSClient: Password is not set.");
                    throw DORTELORVerifyException.FromNet("Není nastaveno heslo pro autentizaci požadavku.", (int)NetErrors.badEndpointParam, null);
                }

                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Basic;
            }
            else if (ConnectionParameters.AuthenticationMethod == AuthenticationMethod.None) {
                // No credential is attached, and the client below gets no certificate or user
                // name.
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
            }
            else
            {
                // Any enum value other than Certificate, BasicAuthentication or None stops here.
                log.Error("PrepareZensaNiaWSClient: Invalid value of the ConnectionParameters.AuthenticationMethod property.");
                throw DORTELORVerifyException.FromNet("Neplatná hodnota položky ConnectionParameters.AuthenticationMethod.", (int)NetErrors.badEndpointParam, null);
            }

            // The credentials are attached to this new client after the binding is finished; each
            // call gets its own client instance.
            CAVerifyClient client = new CAVerifyClient(binding, address);
            if (ConnectionParameters.AuthenticationMethod == AuthenticationMethod.Certificate)
            {
                // The certificate from the parameters, possibly just fetched from the renew
                // client, becomes the client's TLS certificate.
                client.ClientCredentials.ClientCertificate.Certificate = ConnectionParameters.ClientCertificate;
            }
            else if (ConnectionParameters.AuthenticationMethod == AuthenticationMethod.BasicAuthentication)
            {
                client.ClientCredentials.UserName.UserName = ConnectionParameters.UserName;
                client.ClientCredentials.UserName.Password = ConnectionParameters.Password;
                // Besides the transport credentials, a MessageInspector built from the same user
                // name and password is added as an endpoint behavior.
                MessageInspector messageInspector = new MessageInspector(ConnectionParameters.UserName, ConnectionParameters.Password);
                client.Endpoint.Behaviors.Add(messageInspector);
            }

            return client;
        }

        /// <summary>
        /// Method to verify signed protocol
        /// </summary>
        /// <param name="signature">Protocol signature.</param>
        private void VerifyProtocolSignature(byte[] content, byte[] signature)
        {
            try
            {
                // The second argument marks the signature as detached, so the content comes from
                // the protocol bytes and Decode reads only the signature.
                SignedCms signedCms = new SignedCms(new ContentInfo(content), true);

                signedCms.Decode(signature);
                
                // Only the first signer's certificate is logged.
                log.Info("Protocol signature verification, signed by [Subject: " + signedCms.SignerInfos[0].Certificate.Subject + ", Issuer: " + signedCms.SignerInfos[0].Certificate.Issuer + "]");
                
                // Passing false checks the signature value and also validates the signer's
                // certificate chain; either failure raises a CryptographicException.
                signedCms.CheckSignature(false);
            }
            catch (CryptographicException ex)
            {
                log.Error("The signature of verification protocol is invalid.", ex);
                // A signature that does not verify becomes a DORTELORVerifyException with the
                // invalidSignatureProtocol code.
                throw DORTELORVerifyException.FromNet("Podpis verifikačního protokolu je neplatný.", (int)NetErrors.invalidSignatureProtocol, ex);
            }
        }

        /// <summary>
        /// Method to generate unique requirement id.
        /// </summary>
        /// <returns>Unique requirement ID.</returns>
        private static string GenerateRequirementID()
        {
            // A cryptographic random generator gives identifiers that are unique with high
            // probability; nothing checks them against earlier ones.
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                byte[] bytes = new byte[8];
                rngCsp.GetBytes(bytes);
                
                StringBuilder sb = new StringBuilder(bytes.Length * 2);

                foreach (byte b in bytes)
                {
                    // Each of the 8 bytes becomes two lower-case hex digits, for example 0x0A then
                    // 0xFF gives "0aff", so the result is always 16 characters long.
                    sb.Append(b.ToString("x2"));
                }

                return sb.ToString();
            }
        }

        #endregion Private methods

        #region Auto renewal

        /// <summary>
        /// Turns off the protocol signature check for this instance only; the flag is an instance
        /// field.
        /// </summary>
        internal void DisableVerifyProtocolSignature()
        {
            _verifySignatureOfProtocol = false;
        }

        /// <summary>
        /// Returns null when automatic renewal is off; otherwise asks the renew client for the
        /// current authentication certificate.
        /// </summary>
        internal X509Certificate2 GetAuthCertIRC()
        {
            if (!_autoRenew)
                return null;

            X509Certificate2 cert = RenewClientNativeDLL.Instance.GetAuthCert();
            // Any nonzero alert or error code is published through AlertIRC, and the certificate
            // is returned in both cases; when both codes are zero AlertIRC is cleared.
            if (RenewClientNativeDLL.Instance.IRC_Alert != 0 || RenewClientNativeDLL.Instance.IRC_Error != 0)
            {
                AlertIRC = new AlertIRC(RenewClientNativeDLL.Instance.IRC_Alert, RenewClientNativeDLL.Instance.IRC_Error);
                return cert;
            }
            AlertIRC = null;
            return cert;
        }

        /// <summary>
        /// Returns the renew client's result when renewal is on, and false when renewal is off or
        /// the check throws.
        /// </summary>
        internal bool CheckAndRenewCertificate()
        {
            try
            {
                if (_autoRenew)
                {
                    var res = RenewClientNativeDLL.Instance.CheckAndRenewCert();
                    // Updates AlertIRC from the codes after each check; both codes zero clear it.
                    if (RenewClientNativeDLL.Instance.IRC_Alert != 0 || RenewClientNativeDLL.Instance.IRC_Error != 0)
                        AlertIRC = new AlertIRC(RenewClientNativeDLL.Instance.IRC_Alert, RenewClientNativeDLL.Instance.IRC_Error);
                    else
                        AlertIRC = null;

                    return res;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // On an exception AlertIRC is set only if a code is nonzero; otherwise it keeps
                // its previous value, and the failure is logged instead of thrown.
                if (RenewClientNativeDLL.Instance.IRC_Alert != 0 || RenewClientNativeDLL.Instance.IRC_Error != 0)
                    AlertIRC = new AlertIRC(RenewClientNativeDLL.Instance.IRC_Alert, RenewClientNativeDLL.Instance.IRC_Error);

                log.Error("CheckAndRenewCertificate() failed", ex);
                return false;
            }
        }
        #endregion


        #region Time stamp

        /// <summary>
        /// Probes the bytes by parsing them as a time-stamp response; any exception means no, and
        /// the parsed object is discarded.
        /// </summary>
        private bool IsTimeStampResponse(byte[] tsFile)
        {
            try
            {
                TimeStampResponse tsResp = new TimeStampResponse(tsFile);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Probes the bytes as CMS SignedData holding a time-stamp token; any parse failure returns
        /// false.
        /// </summary>
        private bool IsTimeStampToken(byte[] tsFile)
        {
            try
            {
                TimeStampToken tsToken = new TimeStampToken(new CmsSignedData(tsFile));
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
